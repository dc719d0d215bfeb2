/*
 * Receives the item that is reported when the last element is popped.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Setters
{
    public interface IPoppedLastSetter<T>
    {
        void NotifyLastPopped(T popable);
    }
}
