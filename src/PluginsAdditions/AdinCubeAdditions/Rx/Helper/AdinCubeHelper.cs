/*
 * Thin instance wrapper that forwards rewarded-ad readiness, show and fetch calls to the static
 * AdinCube SDK, so callers can depend on IAdinCubeHelper.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Helper
{
    public class AdinCubeHelper : IAdinCubeHelper
    {
        public bool IsRewardedReady()
        {
            return AdinCube.Rewarded.IsReady();
        }

        public void ShowRewarded()
        {
            AdinCube.Rewarded.Show();
        }

        public void FetchRewarded()
        {
            AdinCube.Rewarded.Fetch();
        }
    }
}
