/*
 * Outcome of showing an interstitial ad: completed or error.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Entities
{
    public enum AdinCubeInterstitialResultType
    {
        Completed,
        Error
    }
}
