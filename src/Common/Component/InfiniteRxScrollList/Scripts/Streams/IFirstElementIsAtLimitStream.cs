/*
 * Gives an observable of bool values its own interface type, adding no members.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IFirstElementIsAtLimitStream : IObservable<bool>
    {
    }
}
