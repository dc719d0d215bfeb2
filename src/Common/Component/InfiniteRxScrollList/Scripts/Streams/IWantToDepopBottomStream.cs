/*
 * A Unit signal observable under its own interface type; no payload is carried.
 */
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IWantToDepopBottomStream : IObservable<Unit>
    {
    }
}
