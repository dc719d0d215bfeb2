/*
 * Observable of GameState values under its own injectable interface type.
 */
using Transitions.Models;

namespace Transitions.Streams
{
    public interface ICurrentGameStateStream : IObservable<GameState>
    {
    }
}
