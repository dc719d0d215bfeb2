/*
 * Exposes rewarded video readiness as an observable boolean property.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IIsRewardedVideoReadyController
    {
        ReactiveProperty<bool> IsRewardedVideoReady { get; }
    }
}
