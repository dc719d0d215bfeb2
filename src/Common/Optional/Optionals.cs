/*
 * Factory methods for Optional<T>: OfNullable maps null to empty, Of rejects null, and Empty
 * returns a shared empty instance.
 */
using System;

namespace Common.Optional
{
    public static class Optionals
    {
        public static Optional<T> OfNullable<T>(this T val)
        {
            // Equals(val, null) is never true for a non-nullable value type, so OfNullable(0) has
            // a value.
            return new Optional<T>(val, !Equals(val, null));
        }
        
        public static Optional<T> Of<T>(this T val)
        {
            if (Equals(val,null))
            {
                throw new ArgumentNullException(nameof(val));
            }
            return new Optional<T>(val, true);
        }
        
        public static Optional<T> Empty<T>()
        {
            return EmptyOptional<T>.Instance;
        }
    }

    internal class EmptyOptional<T>
    {
        /// <summary>
        /// One instance per T, created once. Optional&lt;T&gt; is a struct, so each caller receives
        /// a copy.
        /// </summary>
        public static Optional<T> Instance = new Optional<T>(default, false);
    }
}
