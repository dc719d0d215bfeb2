/*
 * Observable of AdinCubeInterstitialResultType values, given its own interface type for injection.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial
{
    public interface IAdinCubeInterstitialResultStream : IObservable<AdinCubeInterstitialResultType>
    {
    }
}
