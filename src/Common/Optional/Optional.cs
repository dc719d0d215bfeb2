/*
 * Holds a value that may be absent, with methods to read it with fallbacks, transform or filter
 * it, and run actions depending on whether it is present. Instances come from Optionals, because
 * the constructor is internal to the assembly.
 */
using System;

namespace Common.Optional
{
    /// <summary>
    /// As a struct, default(Optional&lt;T&gt;) has HasValue false and so behaves as empty.
    /// </summary>
    public struct Optional<T>
    {
        public readonly bool HasValue;
        public readonly T Value;

        internal Optional(T value, bool hasValue)
        {
            HasValue = hasValue;
            Value = value;
        }

        [JetBrains.Annotations.Pure]
        public T GetValueOrElseGet(Func<T> valueSupplier)
        {
            return HasValue ? Value : valueSupplier.Invoke();
        }

        [JetBrains.Annotations.Pure]
        public T GetValueOrElse(T value)
        {
            return HasValue ? Value : value;
        }
        
        /// <summary>
        /// Returns Value even when the optional is empty, in which case Value is default(T), such
        /// as null or 0.
        /// </summary>
        [JetBrains.Annotations.Pure]
        public T GetValueOrDefault()
        {
            return Value;
        }

        [JetBrains.Annotations.Pure]
        public T GetValueOrThrow(Func<Exception> exceptionSupplier)
        {
            // Only this method checks its delegate for null; the others invoke theirs directly.
            if (exceptionSupplier == null)
            {
                throw new ArgumentNullException(nameof(exceptionSupplier));
            }

            if (HasValue)
            {
                return Value;
            }

            throw exceptionSupplier.Invoke();
        }

        /// <summary>
        /// The supplier runs only when this optional is empty.
        /// </summary>
        [JetBrains.Annotations.Pure]
        public Optional<T> Or(Func<Optional<T>> optionalSupplier)
        {
            return HasValue ? this : optionalSupplier.Invoke();
        }

        [JetBrains.Annotations.Pure]
        public Optional<TResult> Select<TResult>(Func<T, TResult> converter)
        {
            // Goes through Optionals.Of, so a converter that returns null throws
            // ArgumentNullException instead of giving an empty result.
            return HasValue ? Optionals.Of(converter.Invoke(Value)) : Optionals.Empty<TResult>();
        }

        [JetBrains.Annotations.Pure]
        public Optional<T> Where(Predicate<T> predicate)
        {
            if (!HasValue)
            {
                return this;
            }
            // An optional holding 5 and filtered by x > 3 stays as it is; filtered by x > 9, it
            // becomes empty.
            return predicate.Invoke(Value) ? this : Optionals.Empty<T>();
        }

        public void IfPresent(Action<T> action)
        {
            if (HasValue)
            {
                action.Invoke(Value);
            }
        }

        public void IfPresentOrElse(Action<T> actionIfPresent, Action actionIfNotPresent)
        {
            if (HasValue)
            {
                actionIfPresent.Invoke(Value);
            }
            else
            {
                actionIfNotPresent.Invoke();
            }
        }

        [JetBrains.Annotations.Pure]
        public bool Match(Predicate<T> predicate)
        {
            return HasValue && predicate.Invoke(Value);
        }

        public override string ToString()
        {
            return HasValue ? Value.ToString() : "Optional is Empty";
        }
    }
}
