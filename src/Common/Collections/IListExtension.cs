using System.Collections.Generic;
using Common.Optional;
using UnityEngine;

namespace Common.Collections
{
    public static class IListExtension
    {
        public static Optional<T> GetOptionalItem<T>(this IList<T> source, int index)
        {
            return (index >= 0 && source.Count > index ? source[index].Of() : Optionals.Empty<T>());
        }
        
        /// <summary>
        /// Checks if the index is out of the range of the list.
        /// </summary>
        public static bool IsOutOfRange<T>(this IList<T> source, int index)
        {
            if (index < 0 || index >= source.Count) return true;
            return false;
        }
    }
}
