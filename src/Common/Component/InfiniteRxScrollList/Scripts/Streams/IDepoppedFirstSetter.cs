/*
 * Receives the item that is reported when the first element is depopped.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IDepoppedFirstSetter<T>
    {
        void NotifyFirstDepopped(T popable);
    }
}
