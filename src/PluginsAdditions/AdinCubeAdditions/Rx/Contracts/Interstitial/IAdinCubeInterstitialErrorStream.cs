/*
 * Observable of string values under its own injectable interface type.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial
{
    public interface IAdinCubeInterstitialErrorStream : IObservable<string>
    {
    }
}
