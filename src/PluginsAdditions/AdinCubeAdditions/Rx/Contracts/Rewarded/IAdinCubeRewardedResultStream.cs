/*
 * Observable of AdinCubeRewardedResult values for a caller-chosen TSourceInfo, injectable by this
 * type.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IAdinCubeRewardedResultStream<TSourceInfo> : IObservable<AdinCubeRewardedResult<TSourceInfo>>
    {
    }
}
