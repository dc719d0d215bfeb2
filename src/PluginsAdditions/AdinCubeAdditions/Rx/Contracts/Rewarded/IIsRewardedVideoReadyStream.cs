/*
 * Observable of bool values, given a distinct type for injection.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IIsRewardedVideoReadyStream : IObservable<bool>
    {
    }
}
