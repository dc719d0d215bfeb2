/*
 * Observable of GameStateTransition values under its own injectable type.
 */
using Transitions.Models;

namespace Transitions.Streams
{
    public interface IGameStateTransitionStream : IObservable<GameStateTransition>
    {
    }
}
