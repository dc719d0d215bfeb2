/*
 * Whether the game is running or paused, numbered from 1.
 */
namespace Transitions.Models
{
    public enum GameStatus
    {
        Running = 1,
        Paused = 2,
    }
}
