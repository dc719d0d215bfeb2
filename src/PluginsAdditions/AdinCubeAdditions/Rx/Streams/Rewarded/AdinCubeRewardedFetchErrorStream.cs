/*
 * Exposes AdinCubeRewardedEventManager.OnFetchError as a string observable that carries the
 * event's error message. Unlike the other error streams, it has no keyboard source.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using System;
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded
{
    public class AdinCubeRewardedFetchErrorStream : IAdinCubeRewardedFetchErrorStream
    {
        private IObservable<string> stream;

        public IDisposable Subscribe(IObserver<string> observer)
        {
            if (stream == null)
            {
                // The conversion lambda forwards the error argument into the UniRx action, so the
                // message reaches observers as-is.
                stream = Observable.FromEvent<AdinCubeRewardedEventManager.OnFetchErrorDelegate, string>(
                    action => error => action(error),
                    action => AdinCubeRewardedEventManager.OnFetchError += action,
                    action => AdinCubeRewardedEventManager.OnFetchError -= action
                );
            }

            // Each Subscribe adds its own OnFetchError handler, which is removed on dispose.
            return stream.Subscribe(observer);
        }
    }
}
