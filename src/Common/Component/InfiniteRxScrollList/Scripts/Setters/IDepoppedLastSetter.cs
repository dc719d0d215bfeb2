/*
 * Receives the item that is passed when the last element is depopped.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Setters
{
    public interface IDepoppedLastSetter<T>
    {
        void NotifyLastDepopped(T popable);
    }
}
