/*
 * Describes lifecycle notifications from a reactive memory pool: the kind of event (created,
 * spawned, despawned or reinitialize), the pooled item, and reinitialization info carried
 * alongside it.
 */
using Common.Zenject.Pools.ReactiveMemoryPool.Entities;

namespace Common.Zenject.Pools.ReactiveMemoryPool.Entities
{
    public enum ReactiveMemoryPoolEventType
    {
        Created = 1,
        Spawned = 2,
        Despawned = 3,
        Reinitialize = 4
    }

    public struct ReactiveMemoryPoolEvent<T1, T2>
    {
        public ReactiveMemoryPoolEventType EventType;
        public T1 ReinitializeInfo;
        public T2 PooledItem;
    }
}
