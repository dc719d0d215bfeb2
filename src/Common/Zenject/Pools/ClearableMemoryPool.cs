/*
 * Memory pools that remember every item currently spawned, so all of them can be returned in one
 * call. Each class adds the same bookkeeping to the Zenject MemoryPool of matching arity, from
 * zero to five spawn parameters. OnSpawned adds the item to a set, OnDespawned removes it, and
 * Clear despawns whatever is still in the set. The set stays accurate only if items leave through
 * this pool's Despawn.
 */
using System.Collections.Generic;
using System.Linq;
using Zenject;

namespace Common.Zenject.Pools
{
    public class ClearableMemoryPool<TValue> : MemoryPool<TValue>
    {
        /// <summary>
        /// Items spawned and not yet despawned; being a set, it holds an item once however often it
        /// is added.
        /// </summary>
        private readonly HashSet<TValue> activeItems = new HashSet<TValue>();
        /// <summary>
        /// The base hook runs first, then the item is recorded as active.
        /// </summary>
        protected override void OnSpawned(TValue item)
        {
            base.OnSpawned(item);
            this.activeItems.Add(item);
        }

        protected override void OnDespawned(TValue item)
        {
            base.OnDespawned(item);
            // Removing an item that is not tracked leaves the set unchanged.
            this.activeItems.Remove(item);
        }

        /// <summary>
        /// Copies the set first because Despawn calls OnDespawned, which removes from the set, and
        /// removing during a foreach over the HashSet itself would throw InvalidOperationException.
        /// With nothing active, the loop does nothing.
        /// </summary>
        public void Clear()
        {
            var items = this.activeItems.ToArray();
            foreach (TValue item in items)
                this.Despawn(item);
        }
    }

    /// <summary>
    /// Same tracking as the parameterless pool, for pools spawned with one argument.
    /// </summary>
    public class ClearableMemoryPool<T1, TValue> : MemoryPool<T1, TValue>
    {
        private readonly HashSet<TValue> activeItems = new HashSet<TValue>();
        protected override void OnSpawned(TValue item)
        {
            base.OnSpawned(item);
            this.activeItems.Add(item);
        }

        protected override void OnDespawned(TValue item)
        {
            base.OnDespawned(item);
            this.activeItems.Remove(item);
        }

        public void Clear()
        {
            var items = this.activeItems.ToArray();
            foreach (TValue item in items)
                this.Despawn(item);
        }
    }

    /// <summary>
    /// Same tracking, for two spawn arguments.
    /// </summary>
    public class ClearableMemoryPool<T1, T2, TValue> : MemoryPool<T1, T2, TValue>
    {
        private readonly HashSet<TValue> activeItems = new HashSet<TValue>();
        protected override void OnSpawned(TValue item)
        {
            base.OnSpawned(item);
            this.activeItems.Add(item);
        }

        protected override void OnDespawned(TValue item)
        {
            base.OnDespawned(item);
            this.activeItems.Remove(item);
        }

        public void Clear()
        {
            var items = this.activeItems.ToArray();
            foreach (TValue item in items)
                this.Despawn(item);
        }
    }

    /// <summary>
    /// Same tracking, for three spawn arguments.
    /// </summary>
    public class ClearableMemoryPool<T1, T2, T3, TValue> : MemoryPool<T1, T2, T3, TValue>
    {
        private readonly HashSet<TValue> activeItems = new HashSet<TValue>();
        protected override void OnSpawned(TValue item)
        {
            base.OnSpawned(item);
            this.activeItems.Add(item);
        }

        protected override void OnDespawned(TValue item)
        {
            base.OnDespawned(item);
            this.activeItems.Remove(item);
        }

        public void Clear()
        {
            var items = this.activeItems.ToArray();
            foreach (TValue item in items)
                this.Despawn(item);
        }
    }

    /// <summary>
    /// Same tracking, for four spawn arguments.
    /// </summary>
    public class ClearableMemoryPool<T1, T2, T3, T4, TValue> : MemoryPool<T1, T2, T3, T4, TValue>
    {
        private readonly HashSet<TValue> activeItems = new HashSet<TValue>();
        protected override void OnSpawned(TValue item)
        {
            base.OnSpawned(item);
            this.activeItems.Add(item);
        }

        protected override void OnDespawned(TValue item)
        {
            base.OnDespawned(item);
            this.activeItems.Remove(item);
        }

        public void Clear()
        {
            var items = this.activeItems.ToArray();
            foreach (TValue item in items)
                this.Despawn(item);
        }
    }

    /// <summary>
    /// Same tracking, for five spawn arguments.
    /// </summary>
    public class ClearableMemoryPool<T1, T2, T3, T4, T5, TValue> : MemoryPool<T1, T2, T3, T4, T5, TValue>
    {
        private readonly HashSet<TValue> activeItems = new HashSet<TValue>();
        protected override void OnSpawned(TValue item)
        {
            base.OnSpawned(item);
            this.activeItems.Add(item);
        }

        protected override void OnDespawned(TValue item)
        {
            base.OnDespawned(item);
            this.activeItems.Remove(item);
        }

        public void Clear()
        {
            var items = this.activeItems.ToArray();
            foreach (TValue item in items)
                this.Despawn(item);
        }
    }
}
