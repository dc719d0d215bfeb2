/*
 * Progress state of a game for the user, numbered from 1: locked, started or completed.
 */
namespace User.Models
{
    public enum UserGameStatus
    {
        Locked = 1,
        Started = 2,
        Completed= 3
    }
}
