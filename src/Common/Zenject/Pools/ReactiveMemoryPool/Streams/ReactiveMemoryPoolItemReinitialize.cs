/*
 * Pairs reinitialization info with the pooled item it refers to.
 */
namespace Common.Zenject.Pools.ReactiveMemoryPool.Streams
{
    public struct ReactiveMemoryPoolItemReinitialize<T1, T2>
    {
        public T1 ReinitializeInfo;
        public T2 PooledItem;
    }
}
