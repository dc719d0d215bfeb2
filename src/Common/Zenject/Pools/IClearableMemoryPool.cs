/*
 * Extends each Zenject IMemoryPool arity, from zero to five spawn parameters, with a Clear method.
 * The pool can then be emptied through the same interface that is used to spawn and despawn. The
 * parameter types are contravariant (in), while the pooled value type stays invariant.
 */
using UniRx;
using Zenject;

namespace Common.Zenject.Pools
{
    public interface IClearableMemoryPool<TValue> : IMemoryPool<TValue>
    {
        void Clear();
    }

    public interface IClearableMemoryPool<in T1, TValue> : IMemoryPool<T1, TValue>
    {
        void Clear();
    }

    public interface IClearableMemoryPool<in T1, in T2, TValue> : IMemoryPool<T1, T2, TValue>
    {
        void Clear();
    }

    public interface IClearableMemoryPool<in T1, in T2, in T3, TValue> : IMemoryPool<T1, T2, T3, TValue>
    {
        void Clear();
    }

    public interface IClearableMemoryPool<in T1, in T2, in T3, in T4, TValue>
        : IMemoryPool<T1, T2, T3, T4, TValue>
    {
        void Clear();
    }

    public interface IClearableMemoryPool<in T1, in T2, in T3, in T4, in T5, TValue>
        : IMemoryPool<T1, T2, T3, T4, T5, TValue>
    {
        void Clear();
    }
}
