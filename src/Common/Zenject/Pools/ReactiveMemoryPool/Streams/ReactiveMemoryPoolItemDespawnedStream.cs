/*
 * Exposes only the items the reactive pool has just despawned, by filtering its event stream for
 * Despawned events and unwrapping the pooled item.
 */
using Common.Reactive;
using Common.Zenject.Pools.ReactiveMemoryPool.Contracts;
using Common.Zenject.Pools.ReactiveMemoryPool.Entities;
using UniRx;
using Zenject;

namespace Common.Zenject.Pools.ReactiveMemoryPool.Streams
{
    public class
        ReactiveMemoryPoolItemDespawnedStream<T1, T2> :
            AbstractHotStream<T2>,
            IReactiveMemoryPoolItemDespawnedStream<T2>
    {
        /// <summary>
        /// The reactive pool registration resolves this to the pool itself through its event-stream
        /// interface.
        /// </summary>
        [Inject]
        private IReactiveMemoryPoolEventStream<T1, T2> memoryPoolEventStream;
        protected override IObservable<T2> Describe()
        {
            return memoryPoolEventStream
                   .Where(evt => evt.EventType == ReactiveMemoryPoolEventType.Despawned)
                   .Select(evt => evt.PooledItem);
        }
    }
}
