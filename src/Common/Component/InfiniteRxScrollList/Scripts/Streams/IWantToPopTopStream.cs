/*
 * A Unit signal observable, kept distinct from the Bottom variant only by its type.
 */
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IWantToPopTopStream : IObservable<Unit>
    {
    }
}
