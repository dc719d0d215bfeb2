/*
 * Uses the enum member's name as the rewarded video tag, so InGameHint gives the tag "InGameHint".
 */
using ElveMex.Scripts.Ad.Model;
using FirebaseTag.Controllers;

namespace ElveMex.Scripts.Ad.Services
{
    public class GetFirebaseRewardedTagInfoForAdService : IGetFirebaseRewardedTagInfoForAdService<RewardedAdSourceType>
    {
        public string GetRewardedVideoTagFromSourceType(RewardedAdSourceType sourceInfo)
        {
            return sourceInfo.ToString();
        }
    }
}
