/*
 * A Unit signal observable, kept apart from the Bottom variant only by its type.
 */
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IWantToDepopTopStream : IObservable<Unit>
    {
    }
}
