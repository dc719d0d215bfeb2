/*
 * Maps a rewarded-ad source description to a tag string.
 */
namespace FirebaseTag.Controllers
{
    public interface IGetFirebaseRewardedTagInfoForAdService<TSourceInfo>
    {
        string GetRewardedVideoTagFromSourceType(TSourceInfo sourceInfo);
    }
}
