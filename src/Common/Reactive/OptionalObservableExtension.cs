/*
 * Drops empty Optional values from a stream and passes on the contained values, so
 * GetValueOrDefault only ever sees present ones.
 */
using Common.Optional;
using UniRx;

namespace Common.Reactive
{
    public static class OptionalObservableExtension
    {
        public static IObservable<T> AsNonEmptyObservable<T>(this IObservable<Optional<T>> source)
        {
            return source
                .Where(data => data.HasValue)
                .Select(data => data.GetValueOrDefault());
        }
    }
}
