/*
 * Gives an observable of UniRx Unit signals its own interface type, adding no members.
 */
using UniRx;

namespace Common.Adjust.Contracts
{
    public interface IAdjustStartStream : IObservable<Unit>
    {
    }
}
