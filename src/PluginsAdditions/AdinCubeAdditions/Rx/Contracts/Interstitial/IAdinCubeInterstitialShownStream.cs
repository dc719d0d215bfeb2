/*
 * Unit observable whose own interface type lets it be injected alone.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial
{
    public interface IAdinCubeInterstitialShownStream : IObservable<Unit>
    {
    }
}
