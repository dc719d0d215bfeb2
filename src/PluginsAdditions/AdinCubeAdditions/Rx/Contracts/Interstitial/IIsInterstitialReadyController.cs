/*
 * Exposes interstitial ad readiness as an observable boolean property.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial
{
    public interface IIsInterstitialReadyController
    {
        ReactiveProperty<bool> IsInterstitialReady { get; }
    }
}
