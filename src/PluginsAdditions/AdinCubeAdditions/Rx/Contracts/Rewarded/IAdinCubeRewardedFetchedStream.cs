/*
 * Observable of Unit signals under its own injectable interface type.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IAdinCubeRewardedFetchedStream : IObservable<Unit>
    {
    }
}
