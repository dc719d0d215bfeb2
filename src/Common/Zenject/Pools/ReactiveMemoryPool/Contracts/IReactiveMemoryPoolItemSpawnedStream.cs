/*
 * An observable of T2 under its own interface type, with no members of its own.
 */
namespace Common.Zenject.Pools.ReactiveMemoryPool.Contracts
{
    public interface IReactiveMemoryPoolItemSpawnedStream<T2> : IObservable<T2>
    {
    }
}
