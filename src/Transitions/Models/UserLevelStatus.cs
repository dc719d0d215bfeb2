/*
 * Level outcomes and states: win grades from one star to perfect, a loss, locked, or started.
 */
namespace Transitions.Models
{
    public enum UserLevelStatus
    {
        Win1Star = 1,
        Win2Stars = 2,
        Win3Stars = 3,
        WinPerfect = 4,
        Lose = 5,
        Locked = 6,
        Started = 7,
    }
}
