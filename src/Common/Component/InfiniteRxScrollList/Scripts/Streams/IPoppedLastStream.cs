/*
 * A generic observable of T, kept distinct from IPoppedFirstStream only by its type.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IPoppedLastStream<T> : IObservable<T>
    {
    }
}
