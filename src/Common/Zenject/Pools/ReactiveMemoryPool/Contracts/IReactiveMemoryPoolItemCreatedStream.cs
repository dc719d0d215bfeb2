/*
 * Gives a generic observable of T2 its own interface type, adding no members.
 */
namespace Common.Zenject.Pools.ReactiveMemoryPool.Contracts
{
    public interface IReactiveMemoryPoolItemCreatedStream<T2> : IObservable<T2>
    {
    }
}
