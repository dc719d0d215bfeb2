/*
 * Ad formats with explicit integer values from zero through three.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Entities
{
    public enum AdType
    {
        Interstitial = 0,
        Banner = 1,
        RewardedVideo = 2,
        NativeAds = 3
    }
}
