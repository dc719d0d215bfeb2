/*
 * Generic contract for objects that can produce a copy of themselves.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Entities
{
    public interface ICopyable<T>
    {
        T Copy();
    }
}
