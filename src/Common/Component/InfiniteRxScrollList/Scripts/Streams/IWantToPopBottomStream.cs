/*
 * A Unit signal observable under its own interface type, adding no members.
 */
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IWantToPopBottomStream : IObservable<Unit>
    {
    }
}
