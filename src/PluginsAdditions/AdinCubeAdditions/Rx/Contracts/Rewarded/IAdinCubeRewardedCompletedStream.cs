/*
 * Unit observable kept apart from other Unit streams by its type.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IAdinCubeRewardedCompletedStream : IObservable<Unit>
    {
    }
}
