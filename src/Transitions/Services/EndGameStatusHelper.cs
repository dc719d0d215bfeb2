/*
 * Extension methods that read a level's end status as a win or a loss, as a star count and as a
 * cup count.
 */
using Transitions.Models;

namespace Transitions.Services
{
    public static class EndGameStatusHelper
    {
        public static bool IsWinningStatus(this UserLevelStatus status)
        {
            switch (status)
            {
                case UserLevelStatus.Win1Star:
                case UserLevelStatus.Win2Stars:
                case UserLevelStatus.Win3Stars:
                case UserLevelStatus.WinPerfect:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// WinPerfect counts as three stars, the same as Win3Stars; Lose and any unlisted status
        /// give zero.
        /// </summary>
        public static int GetStarCount(this UserLevelStatus status)
        {
            switch (status)
            {
                case UserLevelStatus.Win1Star:
                    return 1;
                case UserLevelStatus.Win2Stars:
                    return 2;
                case UserLevelStatus.Win3Stars:
                case UserLevelStatus.WinPerfect:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only WinPerfect earns a cup, so WinPerfect gives 3 stars and 1 cup, while Win3Stars
        /// gives 3 stars and 0 cups.
        /// </summary>
        public static int GetCupCount(this UserLevelStatus status)
        {
            switch (status)
            {
                case UserLevelStatus.WinPerfect:
                    return 1;
                default:
                    return 0;
            }
        }
    }
}
