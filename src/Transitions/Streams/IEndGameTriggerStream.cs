/*
 * Observable of Unit signals, given a distinct type for injection.
 */
using UniRx;

namespace Transitions.Streams
{
    public interface IEndGameTriggerStream : IObservable<Unit>
    {
    }
}
