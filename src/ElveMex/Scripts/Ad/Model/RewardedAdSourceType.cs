/*
 * Identifies what triggered a rewarded ad: an in-game hint or a level replay.
 */
namespace ElveMex.Scripts.Ad.Model
{
    public enum RewardedAdSourceType
    {
        InGameHint,
        ReplayLevel
    }
}
