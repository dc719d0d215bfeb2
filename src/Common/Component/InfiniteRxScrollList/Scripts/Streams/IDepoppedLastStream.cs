/*
 * A generic observable of T, kept apart from IDepoppedFirstStream only by its type.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IDepoppedLastStream<T> : IObservable<T>
    {
    }
}
