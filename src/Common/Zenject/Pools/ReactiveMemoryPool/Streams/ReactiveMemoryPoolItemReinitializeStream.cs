/*
 * Exposes each reinitialization done by the reactive pool as a pair of the spawn argument and the
 * pooled item, taken from the pool's event stream.
 */
using Common.Reactive;
using Common.Zenject.Pools.ReactiveMemoryPool.Contracts;
using Common.Zenject.Pools.ReactiveMemoryPool.Entities;
using UniRx;
using Zenject;

namespace Common.Zenject.Pools.ReactiveMemoryPool.Streams
{
    public class
        ReactiveMemoryPoolItemReinitializeStream<T1, T2> :
            AbstractHotStream<ReactiveMemoryPoolItemReinitialize<T1, T2>>,
            IReactiveMemoryPoolItemReinitializeStream<T1, T2>
    {
        [Inject]
        private IReactiveMemoryPoolEventStream<T1, T2> memoryPoolEventStream;
        /// <summary>
        /// Builds a fresh ReactiveMemoryPoolItemReinitialize for each event, copying
        /// ReinitializeInfo and PooledItem; other event types never reach the Select.
        /// </summary>
        protected override IObservable<ReactiveMemoryPoolItemReinitialize<T1, T2>> Describe()
        {
            return memoryPoolEventStream
                   .Where(evt => evt.EventType == ReactiveMemoryPoolEventType.Reinitialize)
                   .Select(evt => new ReactiveMemoryPoolItemReinitialize<T1, T2>
                   {
                       ReinitializeInfo = evt.ReinitializeInfo, 
                       PooledItem = evt.PooledItem
                   });
        }
    }
}
