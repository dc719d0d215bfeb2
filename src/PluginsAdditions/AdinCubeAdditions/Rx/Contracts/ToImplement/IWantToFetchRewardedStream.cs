/*
 * Observable of Unit signals, given its own type for injection.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement
{
    public interface IWantToFetchRewardedStream : IObservable<Unit>
    {
    }
}
