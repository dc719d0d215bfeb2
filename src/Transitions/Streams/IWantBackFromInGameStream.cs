/*
 * Observable of Unit signals, typed separately so injection can pick it.
 */
using UniRx;

namespace Transitions.Streams
{
    public interface IWantBackFromInGameStream : IObservable<Unit>
    {
    }
}
