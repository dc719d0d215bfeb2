/*
 * Dictionary lookups that don't throw on a missing key: one returns the type's default value, the
 * other an empty Optional.
 */
using System.Collections.Generic;
using Common.Optional;

namespace Common.Collections
{
    public static class IDictionaryExtension
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key)
        {
            // A missing int key gives 0, the same as a stored 0; GetOptionalValue tells the two
            // apart.
            return source.TryGetValue(key,out var item) ? item : default;
        }
        
        public static Optional<TValue> GetOptionalValue<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key)
        {
            return source.TryGetValue(key,out var item) ? Optionals.Of(item) : Optionals.Empty<TValue>();
        }
    }
}
