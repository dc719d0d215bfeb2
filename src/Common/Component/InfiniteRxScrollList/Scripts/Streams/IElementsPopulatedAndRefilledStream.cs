/*
 * A Unit signal observable under its own interface type; only the timing of notifications carries
 * meaning.
 */
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IElementsPopulatedAndRefilledStream : IObservable<Unit>
    {
    }
}
