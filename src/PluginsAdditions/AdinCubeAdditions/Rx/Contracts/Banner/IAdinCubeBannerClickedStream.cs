/*
 * Gives an observable of Unit signals its own type for injection.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner
{
    public interface IAdinCubeBannerClickedStream : IObservable<Unit>
    {
    }
}
