/*
 * Observable of level configurations for TLevelConfigData, given its own injectable type.
 */
using Configuration.Models;

namespace Transitions.Streams
{
    public interface IWantToPlayGameStream<TLevelConfigData> : IObservable<ILevelConfiguration<TLevelConfigData>>
    {
    }
}
