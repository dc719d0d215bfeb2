/*
 * Asks, through TryRefresh, for a graphical item to be refreshed.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Setters
{
    public interface IWantRefreshGraphicalItemSetter<T>
    {
        void TryRefresh(T item);
    }
}
