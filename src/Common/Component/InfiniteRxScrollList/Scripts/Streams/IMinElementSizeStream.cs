/*
 * Gives an observable of float values its own interface type, adding no members.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IMinElementSizeStream : IObservable<float>
    {
    }
}
