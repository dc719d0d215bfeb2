/*
 * Registers a reactive memory pool for items together with its four filtered event streams.
 */
using Common.Zenject.Pools.ReactiveMemoryPool.Streams;
using Zenject;

namespace Common.Zenject.Pools.ReactiveMemoryPool.Extensions
{
    public static class DiContainerExtensions
    {
        public static MemoryPoolInitialSizeMaxSizeBinder<T2> BindReactiveMemoryPoolFromPrefab<T1, T2>(
            this DiContainer Container)
        {
            // FromResolve points the pool's interfaces at the instance that BindMemoryPool below
            // creates, so the streams observe the pool that actually spawns items.
            Container.BindInterfacesTo<ReactiveMemoryPool<T1, T2>>().FromResolve();
            
            Container.BindInterfacesTo<ReactiveMemoryPoolItemCreatedStream<T1, T2>>().AsSingle();
            Container.BindInterfacesTo<ReactiveMemoryPoolItemSpawnedStream<T1, T2>>().AsSingle();
            Container.BindInterfacesTo<ReactiveMemoryPoolItemDespawnedStream<T1, T2>>().AsSingle();
            Container.BindInterfacesTo<ReactiveMemoryPoolItemReinitializeStream<T1, T2>>().AsSingle();

            // The returned binder lets the caller go on to set sizes and the item source.
            return Container.BindMemoryPool<T2, ReactiveMemoryPool<T1, T2>>();
        }
    }
}
