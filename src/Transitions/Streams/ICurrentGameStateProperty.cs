/*
 * Holds the current GameState as a reactive property.
 */
using Transitions.Models;
using UniRx;

namespace Transitions.Streams
{
    public interface ICurrentGameStateProperty
    {
        IReactiveProperty<GameState> CurrentGameState { get; }
    }
}
