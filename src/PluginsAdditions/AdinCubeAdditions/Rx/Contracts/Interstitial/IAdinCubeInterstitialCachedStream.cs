/*
 * Observable of Unit signals, distinguished from other Unit streams by type.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial
{
    public interface IAdinCubeInterstitialCachedStream : IObservable<Unit>
    {
    }
}
