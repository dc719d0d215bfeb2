/*
 * Observable of Unit signals under its own injectable interface type.
 */
using UniRx;

namespace Transitions.Streams
{
    public interface IWantToDisplayMenuStream : IObservable<Unit>
    {
    }
}
