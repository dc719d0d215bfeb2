/*
 * Observable of Unit signals, typed separately so it can be injected.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial
{
    public interface IAdinCubeInterstitialHiddenStream : IObservable<Unit>
    {
    }
}
