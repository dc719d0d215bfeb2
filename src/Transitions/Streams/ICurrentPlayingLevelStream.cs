/*
 * Observable of level configurations for TLevelConfigData, typed separately for injection.
 */
using Configuration.Models;

namespace Transitions.Streams
{
    public interface ICurrentPlayingLevelStream<TLevelConfigData> : IObservable<ILevelConfiguration<TLevelConfigData>>
    {
    }
}
