/*
 * Each emission lets AdInCubeBannerController start following banner visibility again.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts
{
    public interface IAdinCubeInitializedStream : IObservable<Unit>
    {
    }
}
