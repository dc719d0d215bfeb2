/*
 * Observable of string values, given its own type for injection.
 */
namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded
{
    public interface IAdinCubeRewardedErrorStream : IObservable<string>
    {
    }
}
