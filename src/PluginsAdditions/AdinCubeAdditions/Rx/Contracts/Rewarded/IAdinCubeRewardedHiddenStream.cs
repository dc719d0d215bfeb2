/*
 * Unit observable, typed separately so injection can tell it apart.
 */
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IAdinCubeRewardedHiddenStream : IObservable<Unit>
    {
    }
}
