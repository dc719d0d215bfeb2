/*
 * Observable of GameStatus values, given its own type for injection.
 */
using Transitions.Models;

namespace Transitions.Streams
{
    public interface IGameStatusStream : IObservable<GameStatus>
    {
    }
}
