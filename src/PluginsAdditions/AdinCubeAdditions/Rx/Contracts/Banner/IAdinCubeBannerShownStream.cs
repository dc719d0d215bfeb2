/*
 * Observable of Unit signals under a distinct type for injection.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner
{
    public interface IAdinCubeBannerShownStream : IObservable<Unit>
    {
    }
}
