/*
 * A bool observable, kept distinct from IFirstElementIsAtLimitStream only by its interface type.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IInfiniteListEnabledStream : IObservable<bool>
    {
    }
}
