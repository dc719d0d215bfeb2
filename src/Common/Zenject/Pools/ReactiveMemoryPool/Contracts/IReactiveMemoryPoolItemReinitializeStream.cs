/*
 * Gives an observable of ReactiveMemoryPoolItemReinitialize<T1, T2> values, from the Streams
 * namespace, its own interface type, adding nothing.
 */
using Common.Zenject.Pools.ReactiveMemoryPool.Streams;

namespace Common.Zenject.Pools.ReactiveMemoryPool.Contracts
{
    public interface IReactiveMemoryPoolItemReinitializeStream<T1, T2> : IObservable<ReactiveMemoryPoolItemReinitialize<T1, T2>>
    {
    }
}
