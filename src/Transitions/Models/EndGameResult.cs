/*
 * Immutable record of a finished level: its configuration, the status it ended with, the
 * game-specific result data and the score. GameCompletedStream receives it from the game service,
 * and GameAnimationController picks an animation from its status.
 */
using Configuration.Models;

namespace Transitions.Models
{
    public struct EndGameResult<TLevelConfigData, TLevelResultData>
    {
        public readonly ILevelConfiguration<TLevelConfigData> CompletedLevel;
        public readonly UserLevelStatus UserLevelStatus;
        public readonly TLevelResultData ResultData;
        public readonly int Score;

        public EndGameResult(UserLevelStatus userLevelStatus,
            ILevelConfiguration<TLevelConfigData> completedLevel, TLevelResultData resultData, int score)
        {
            UserLevelStatus = userLevelStatus;
            CompletedLevel = completedLevel;
            ResultData = resultData;
            Score = score;
        }
    }
}
