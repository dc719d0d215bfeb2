/*
 * Observable of bool values under its own type for injection.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial
{
    public interface IIsInterstitialReadyStream : IObservable<bool>
    {
    }
}
