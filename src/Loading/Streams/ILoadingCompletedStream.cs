/*
 * Gives an observable of UniRx Unit signals its own interface type, adding no members.
 */
using UniRx;

namespace Loading.Streams
{
    public interface ILoadingCompletedStream : IObservable<Unit>
    {
    }
}
