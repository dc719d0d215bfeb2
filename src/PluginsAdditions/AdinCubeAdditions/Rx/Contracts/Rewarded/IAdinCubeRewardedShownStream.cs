/*
 * Observable of Unit signals, distinguished from other Unit streams by type.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IAdinCubeRewardedShownStream : IObservable<Unit>
    {
    }
}
