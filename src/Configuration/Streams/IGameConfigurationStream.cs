/*
 * Joins an observable of IGameConfiguration<TLevelConfigData> with IGameConfigurationProperty for
 * the same type parameter, adding nothing further.
 */
using Configuration.Models;

namespace Configuration.Streams
{
    public interface IGameConfigurationStream<TLevelConfigData> : IObservable<IGameConfiguration<TLevelConfigData>>, IGameConfigurationProperty<TLevelConfigData>
    {
    }
}
