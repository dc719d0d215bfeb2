/*
 * A generic observable of T under its own interface type, with no added members.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IRefreshFromIndexStream<T> : IObservable<T>
    {
    }
}
