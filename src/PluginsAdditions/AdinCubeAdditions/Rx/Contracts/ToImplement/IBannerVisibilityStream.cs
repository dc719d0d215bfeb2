/*
 * AdInCubeBannerController shows the banner on true and hides it on false.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement
{
    public interface IBannerVisibilityStream : IObservable<bool>
    {
    }
}
