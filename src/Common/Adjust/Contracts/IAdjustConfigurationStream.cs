/*
 * Gives an observable of Adjust SDK AdjustConfig values its own interface type, with no members.
 */
using com.adjust.sdk;

namespace Common.Adjust.Contracts
{
    public interface IAdjustConfigurationStream : IObservable<AdjustConfig>
    {
    }
}
