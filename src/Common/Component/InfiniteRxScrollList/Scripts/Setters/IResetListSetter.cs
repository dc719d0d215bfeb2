/*
 * Single-method contract for requesting a reset of the scrolling list.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Setters
{
    public interface IResetListSetter
    {
        void ResetList();
    }
}
