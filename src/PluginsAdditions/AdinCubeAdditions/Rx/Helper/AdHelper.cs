/*
 * Maps an ad type to plain strings: the network that last served that ad, read from the AdinCube
 * SDK, and a lowercase parameter name for the type.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Helper
{
    public class AdHelper
    {
        /// <summary>
        /// For interstitial, banner and rewarded, a null network from the SDK becomes an empty
        /// string, so callers never receive null; native ads and other values get fixed placeholder
        /// names.
        /// </summary>
        public static string GetLastNetwork(AdType typeEnum)
        {
            switch (typeEnum)
            {
                case AdType.Interstitial:
                    string interstitialNetwork = AdinCube.Interstitial.GetLastDisplayedNetwork();
                    return string.IsNullOrEmpty(interstitialNetwork) ? string.Empty : interstitialNetwork;
                case AdType.Banner:
                    // Banner reads the current network, not a last-displayed one as the other two
                    // types do.
                    string bannerNetwork = AdinCube.Banner.GetNetwork();
                    return string.IsNullOrEmpty(bannerNetwork) ? string.Empty : bannerNetwork;
                case AdType.RewardedVideo:
                    string rewardedNetwork = AdinCube.Rewarded.GetLastDisplayedNetwork();
                    return string.IsNullOrEmpty(rewardedNetwork) ? string.Empty : rewardedNetwork;
                case AdType.NativeAds:
                    return "NativeAds_Unknown";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Example: AdType.RewardedVideo gives "rewardedvideo"; any type not listed gives an empty
        /// string.
        /// </summary>
        public static string GetParameterString(AdType type)
        {
            switch (type)
            {
                case AdType.Interstitial:
                    return "interstitial";
                case AdType.Banner:
                    return "banner";
                case AdType.RewardedVideo:
                    return "rewardedvideo";
                case AdType.NativeAds:
                    return "nativeads";
                default:
                    return string.Empty;
            }
        }
    }
}
