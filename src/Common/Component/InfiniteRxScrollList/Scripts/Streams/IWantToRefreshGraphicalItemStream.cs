/*
 * A generic observable of T under its own interface type, adding no members.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IWantToRefreshGraphicalItemStream<T> : IObservable<T>
    {
    }
}
