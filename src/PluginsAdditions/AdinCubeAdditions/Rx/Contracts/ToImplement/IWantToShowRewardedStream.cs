/*
 * Emits TSourceInfo values directly under its own injectable interface type.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement
{
    public interface IWantToShowRewardedStream<TSourceInfo> : IObservable<TSourceInfo>
    {
    }
}
