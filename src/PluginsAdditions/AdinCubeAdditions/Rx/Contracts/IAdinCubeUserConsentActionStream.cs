/*
 * Observable of AdinCubeConsentAction values, given its own type for injection.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Contracts
{
    public interface IAdinCubeUserConsentActionStream : IObservable<AdinCubeConsentAction>
    {
    }
}
