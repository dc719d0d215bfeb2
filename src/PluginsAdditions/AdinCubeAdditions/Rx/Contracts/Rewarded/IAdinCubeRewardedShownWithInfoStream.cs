/*
 * Emits TSourceInfo values directly, unwrapped, under its own injectable type.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IAdinCubeRewardedShownWithInfoStream<TSourceInfo> : IObservable<TSourceInfo>
    {
    }
}
