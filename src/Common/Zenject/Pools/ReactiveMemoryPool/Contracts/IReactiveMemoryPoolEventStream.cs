/*
 * Gives an observable of ReactiveMemoryPoolEvent<T1, T2> values its own interface type, adding no
 * members.
 */
using Common.Zenject.Pools.ReactiveMemoryPool.Entities;

namespace Common.Zenject.Pools.ReactiveMemoryPool.Contracts
{
    public interface IReactiveMemoryPoolEventStream<T1, T2> : IObservable<ReactiveMemoryPoolEvent<T1, T2>>
    {
    }
}
