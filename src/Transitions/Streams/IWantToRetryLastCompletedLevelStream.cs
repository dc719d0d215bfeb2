/*
 * Observable of level configurations under a distinct type for injection.
 */
using Configuration.Models;

namespace Transitions.Streams
{
    public interface IWantToRetryLastCompletedLevelStream<TLevelConfigData> : IObservable<ILevelConfiguration<TLevelConfigData>>
    {
    }
}
