/*
 * Observable of string values, typed separately so injection can pick it.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner
{
    public interface IAdinCubeBannerErrorStream : IObservable<string>
    {
    }
}
