/*
 * Signals that the list elements have been populated and refilled.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IElementsPopulatedAndRefilledSetter
    {
        void SetPopulatedAndRefilled();
    }
}
