/*
 * Minimal rewarded-ad helper with a readiness check, a show call and a fetch call.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Helper
{
    public interface IAdinCubeHelper
    {
        bool IsRewardedReady();
        void ShowRewarded();
        void FetchRewarded();
    }
}
