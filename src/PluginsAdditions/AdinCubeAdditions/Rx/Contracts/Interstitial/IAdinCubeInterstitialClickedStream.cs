/*
 * A Unit observable whose distinct interface type selects it for injection.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial
{
    public interface IAdinCubeInterstitialClickedStream : IObservable<Unit>
    {
    }
}
