// Stand-in for Zenject (dependency injection): memory pools. Spawn takes an inactive item or makes a new
// one (OnCreated), then OnSpawned, then Reinitialize with the arguments; Despawn calls OnDespawned and
// keeps the item for reuse.
using System.Collections.Generic;

namespace Zenject
{
    /// <summary>
    /// Zenject's pool interfaces also carry NumTotal, NumActive, NumInactive, Clear, Resize,
    /// ExpandBy and ShrinkBy; in this stub they have only Spawn and Despawn.
    /// </summary>
    public interface IDespawnableMemoryPool<TValue>
    {
        void Despawn(TValue item);
    }

    public interface IMemoryPool<TValue> : IDespawnableMemoryPool<TValue>
    {
        TValue Spawn();
    }

    public interface IMemoryPool<in T1, TValue> : IDespawnableMemoryPool<TValue>
    {
        TValue Spawn(T1 p1);
    }

    public interface IMemoryPool<in T1, in T2, TValue> : IDespawnableMemoryPool<TValue>
    {
        TValue Spawn(T1 p1, T2 p2);
    }

    public interface IMemoryPool<in T1, in T2, in T3, TValue> : IDespawnableMemoryPool<TValue>
    {
        TValue Spawn(T1 p1, T2 p2, T3 p3);
    }

    public interface IMemoryPool<in T1, in T2, in T3, in T4, TValue> : IDespawnableMemoryPool<TValue>
    {
        TValue Spawn(T1 p1, T2 p2, T3 p3, T4 p4);
    }

    public interface IMemoryPool<in T1, in T2, in T3, in T4, in T5, TValue> : IDespawnableMemoryPool<TValue>
    {
        TValue Spawn(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5);
    }

    public abstract class MemoryPoolBase<TValue> : IDespawnableMemoryPool<TValue>
    {
        /// <summary>
        /// In this stub the inactive stack starts empty and grows without limit. Zenject's pools
        /// can be filled ahead of time and capped through WithInitialSize and WithMaxSize.
        /// </summary>
        private readonly Stack<TValue> inactiveItems = new Stack<TValue>();

        // Set by the container's BindMemoryPool.
        internal Func<TValue> Factory;

        public void Despawn(TValue item)
        {
            if (inactiveItems.Contains(item))
            {
                throw new ZenjectException($"Tried to despawn {item} twice");
            }
            OnDespawned(item);
            inactiveItems.Push(item);
        }

        protected TValue GetInternal()
        {
            TValue item;
            if (inactiveItems.Count > 0)
            {
                item = inactiveItems.Pop();
            }
            else
            {
                item = (Factory ?? throw new ZenjectException($"{GetType()} is not bound with BindMemoryPool"))();
                OnCreated(item);
            }
            OnSpawned(item);
            return item;
        }

        protected virtual void OnCreated(TValue item)
        {
        }

        protected virtual void OnSpawned(TValue item)
        {
        }

        protected virtual void OnDespawned(TValue item)
        {
        }
    }

    public class MemoryPool<TValue> : MemoryPoolBase<TValue>, IMemoryPool<TValue>
    {
        public TValue Spawn()
        {
            var item = GetInternal();
            Reinitialize(item);
            return item;
        }

        protected virtual void Reinitialize(TValue item)
        {
        }
    }

    public class MemoryPool<T1, TValue> : MemoryPoolBase<TValue>, IMemoryPool<T1, TValue>
    {
        public TValue Spawn(T1 p1)
        {
            var item = GetInternal();
            Reinitialize(p1, item);
            return item;
        }

        protected virtual void Reinitialize(T1 p1, TValue item)
        {
        }
    }

    public class MemoryPool<T1, T2, TValue> : MemoryPoolBase<TValue>, IMemoryPool<T1, T2, TValue>
    {
        public TValue Spawn(T1 p1, T2 p2)
        {
            var item = GetInternal();
            Reinitialize(p1, p2, item);
            return item;
        }

        protected virtual void Reinitialize(T1 p1, T2 p2, TValue item)
        {
        }
    }

    public class MemoryPool<T1, T2, T3, TValue> : MemoryPoolBase<TValue>, IMemoryPool<T1, T2, T3, TValue>
    {
        public TValue Spawn(T1 p1, T2 p2, T3 p3)
        {
            var item = GetInternal();
            Reinitialize(p1, p2, p3, item);
            return item;
        }

        protected virtual void Reinitialize(T1 p1, T2 p2, T3 p3, TValue item)
        {
        }
    }

    public class MemoryPool<T1, T2, T3, T4, TValue> : MemoryPoolBase<TValue>, IMemoryPool<T1, T2, T3, T4, TValue>
    {
        public TValue Spawn(T1 p1, T2 p2, T3 p3, T4 p4)
        {
            var item = GetInternal();
            Reinitialize(p1, p2, p3, p4, item);
            return item;
        }

        protected virtual void Reinitialize(T1 p1, T2 p2, T3 p3, T4 p4, TValue item)
        {
        }
    }

    public class MemoryPool<T1, T2, T3, T4, T5, TValue> : MemoryPoolBase<TValue>, IMemoryPool<T1, T2, T3, T4, T5, TValue>
    {
        public TValue Spawn(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5)
        {
            var item = GetInternal();
            Reinitialize(p1, p2, p3, p4, p5, item);
            return item;
        }

        protected virtual void Reinitialize(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5, TValue item)
        {
        }
    }
}
