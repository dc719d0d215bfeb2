/*
 * Gives an observable of int values its own interface type, adding no members.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public interface IIndexTranslationStream : IObservable<int>
    {
    }
}
