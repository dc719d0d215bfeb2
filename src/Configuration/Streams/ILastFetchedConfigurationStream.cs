/*
 * Gives an observable of IConfigurationService instances its own interface type, adding no
 * members.
 */
using Configuration.Services;

namespace Configuration.Streams
{
    public interface ILastFetchedConfigurationStream : IObservable<IConfigurationService>
    {
    }
}
