/*
 * Zenject memory pool with one spawn parameter that publishes each lifecycle hook as an event on a
 * single observable. The Created, Spawned, Despawned and Reinitialize hooks each call the base
 * hook first and only then push an event carrying the item. Subscribers therefore see the item
 * after the base pool has handled it. Reinitialize events also carry the spawn argument, and the
 * stream classes filter this one observable by event type.
 */
using Common.Zenject.Pools.ReactiveMemoryPool.Contracts;
using Common.Zenject.Pools.ReactiveMemoryPool.Entities;
using UniRx;
using Zenject;

namespace Common.Zenject.Pools.ReactiveMemoryPool
{
    public class ReactiveMemoryPool<T1, T2> :
        MemoryPool<T1, T2>,
        IReactiveMemoryPoolEventStream<T1, T2>,
        IObservable<ReactiveMemoryPoolEvent<T1, T2>>
    {
        /// <summary>
        /// Hot subject: observers get only events raised after they subscribe, with nothing
        /// replayed.
        /// </summary>
        private readonly Subject<ReactiveMemoryPoolEvent<T1, T2>> eventSubject =
            new Subject<ReactiveMemoryPoolEvent<T1, T2>>();

        protected override void OnSpawned(T2 item)
        {
            base.OnSpawned(item);
            
            this.eventSubject.OnNext(new ReactiveMemoryPoolEvent<T1, T2>
            {
                EventType = ReactiveMemoryPoolEventType.Spawned,
                PooledItem = item
            });
        }

        protected override void OnCreated(T2 item)
        {
            base.OnCreated(item);
            
            this.eventSubject.OnNext(new ReactiveMemoryPoolEvent<T1, T2>
            {
                EventType = ReactiveMemoryPoolEventType.Created,
                PooledItem = item
            });
        }

        protected override void OnDespawned(T2 item)
        {
            base.OnDespawned(item);
            
            this.eventSubject.OnNext(new ReactiveMemoryPoolEvent<T1, T2>
            {
                EventType = ReactiveMemoryPoolEventType.Despawned,
                PooledItem = item
            });
        }

        protected override void Reinitialize(T1 p1, T2 item)
        {
            base.Reinitialize(p1, item);
            
            this.eventSubject.OnNext(new ReactiveMemoryPoolEvent<T1, T2>
            {
                EventType = ReactiveMemoryPoolEventType.Reinitialize,
                PooledItem = item,
                ReinitializeInfo = p1
            });
        }

        /// <summary>
        /// Hands observers straight to the subject, exposing the events without letting callers
        /// push any.
        /// </summary>
        public System.IDisposable Subscribe(IObserver<ReactiveMemoryPoolEvent<T1, T2>> observer)
        {
            return this.eventSubject.Subscribe(observer);
        }
    }
}
