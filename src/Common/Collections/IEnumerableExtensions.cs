/*
 * Sequence helpers. Two return the position of the first match (or -1) or of every match. Two
 * iterate, with or without the item's position. Two wrap the first item, or the first match, in an
 * Optional.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Optional;
using JetBrains.Annotations;
using Object = UnityEngine.Object;

namespace Common.Collections
{
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Counts positions from zero and stops at the first match. For items {a, b, c} and
        /// predicate x == b the result is 1; with no match it is -1.
        /// </summary>
        public static int FindIndex<T>([NotNull] this IEnumerable<T> source, [NotNull] Func<T, bool> predicate)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (predicate == null) throw new ArgumentNullException(nameof(predicate));

            int index = 0;
            foreach (T item in source) {
                if (predicate(item))
                    return index;
                index++;
            }
            return -1;
        }
        
        /// <summary>
        /// Always walks the whole source and returns matching positions in ascending order. When
        /// nothing matches it returns an empty list, not null.
        /// </summary>
        public static IList<int> FindAllIndex<T>([NotNull] this IEnumerable<T> source, [NotNull] Func<T, bool> predicate)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (predicate == null) throw new ArgumentNullException(nameof(predicate));

            var indexes = new List<int>(); 
            
            int index = 0;
            foreach (T item in source) {
                if (predicate(item))
                    indexes.Add(index);
                index++;
            }
            return indexes;
        }
        
        public static void ForEach<T>([NotNull] this IEnumerable<T> source, [NotNull] Action<T> action)
        {
            foreach (T item in source) action(item);
        }

        /// <summary>
        /// Passes each item together with its zero-based position in enumeration order.
        /// </summary>
        public static void For<T>([NotNull] this IEnumerable<T> source, [NotNull] Action<T, int> action)
        {
            int i = 0;
            foreach (T item in source)
            {
                action(item, i);
                i++;
            }
        }
        
        public static Optional<T> FirstOptional<T>(
            this IEnumerable<T> source)
        {
            // Select is lazy and FirstOrDefault stops after one element, so only the first item is
            // wrapped. An empty source yields default(Optional<T>) rather than Optionals.Empty.
            return source.Select(item => item.OfNullable()).FirstOrDefault();
        }
        
        public static Optional<T> FirstOptional<T>(
            this IEnumerable<T> source,
            Func<T, bool> predicate) 
        {
            // Filters before wrapping, so the predicate sees raw items. With no match the result
            // is default(Optional<T>), as above.
            return source.Where(item => predicate(item)).Select(item => item.OfNullable()).FirstOrDefault();
        }
    }
}
