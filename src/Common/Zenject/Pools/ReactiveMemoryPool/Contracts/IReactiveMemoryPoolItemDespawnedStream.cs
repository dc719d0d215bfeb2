/*
 * An observable of T2, kept distinct from the created and spawned streams only by its type.
 */
namespace Common.Zenject.Pools.ReactiveMemoryPool.Contracts
{
    public interface IReactiveMemoryPoolItemDespawnedStream<T2> : IObservable<T2>
    {
    }
}
