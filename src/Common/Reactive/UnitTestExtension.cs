/*
 * Blocks until the source completes and returns its last value, throwing TimeoutException if that
 * takes longer than 0.1 seconds.
 */
using System;
using UniRx;

namespace Common.Reactive
{
    public static class UnitTestExtension
    {
        public static T WaitDefaultTime<T>(this IObservable<T> source)
        {
            return source.Wait(TimeSpan.FromSeconds(0.1));
        }
    }
}
