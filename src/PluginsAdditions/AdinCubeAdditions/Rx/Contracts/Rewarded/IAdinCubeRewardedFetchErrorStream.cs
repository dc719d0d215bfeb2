/*
 * String observable whose distinct interface type selects it for injection.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IAdinCubeRewardedFetchErrorStream : IObservable<string>
    {
    }
}
