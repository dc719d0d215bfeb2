/*
 * Its own interface type lets injection tell this Unit stream from others.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner
{
    public interface IAdinCubeBannerLoadedStream : IObservable<Unit>
    {
    }
}
