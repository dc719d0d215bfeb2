/*
 * Receives the item that is reported when the first element is popped.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Setters
{
    public interface IPoppedFirstSetter<T>
    {
        void NotifyFirstPopped(T popable);
    }
}
