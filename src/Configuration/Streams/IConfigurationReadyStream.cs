/*
 * A Unit signal observable under its own interface type, adding no members.
 */
using UniRx;

namespace Configuration.Streams
{
    public interface IConfigurationReadyStream : IObservable<Unit>
    {
    }
}
