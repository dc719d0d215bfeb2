/*
 * Level configuration observable, typed separately so injection can tell it apart.
 */
using Configuration.Models;

namespace Transitions.Streams
{
    public interface IWantToPlayNextLevelStream<TLevelConfigData> : IObservable<ILevelConfiguration<TLevelConfigData>>
    {
    }
}
