/*
 * Observable of Unit signals, given a distinct type for injection.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IAdinCubeRewardedClickedStream : IObservable<Unit>
    {
    }
}
