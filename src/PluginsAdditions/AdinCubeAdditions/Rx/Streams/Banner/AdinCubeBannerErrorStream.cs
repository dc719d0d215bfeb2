/*
 * Turns the AdinCube banner error event into an observable of its error string. The observable is
 * built once on the first Subscribe, and each subscriber adds a handler to the static event that
 * removes itself when its subscription is disposed.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Streams.Banner;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using System;
using UniRx;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Banner
{
    public class AdinCubeBannerErrorStream : IAdinCubeBannerErrorStream
    {
        private IObservable<string> stream;

        public IDisposable Subscribe(IObserver<string> observer)
        {
            if (stream == null)
            {
                // The conversion lambda wraps the observer's callback in the SDK delegate type,
                // passing the error text unchanged to the subscriber.
                stream = Observable
                    .FromEvent<AdinCubeBannerEventManager.OnErrorDelegate, string>(
                        action => new AdinCubeBannerEventManager.OnErrorDelegate(error => action(error)),
                        action => AdinCubeBannerEventManager.OnError += action,
                        action => AdinCubeBannerEventManager.OnError -= action
                    );
            }     
            // Disposing the returned handle detaches this subscriber's handler from OnError.
            return stream.Subscribe(observer);
        }
    }
}
