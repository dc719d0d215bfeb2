/*
 * Holds the most recent game-state transition as a reactive property.
 */
using Transitions.Models;
using UniRx;

namespace Transitions.Streams
{
    public interface IGameStateTransitionProperty
    {
        IReactiveProperty<GameStateTransition> LastTransition { get; }
    }
}
