/*
 * Turns the AdinCube banner click event into an observable of Unit. The observable is created on
 * the first Subscribe and then reused, while each subscriber still attaches its own handler to the
 * static event and detaches it when its subscription is disposed.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Streams.Banner;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using System;
using UniRx;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Banner
{
    public class AdinCubeBannerClickedStream : IAdinCubeBannerClickedStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            // The observable is built only once; FromEvent does not touch the event until someone
            // subscribes.
            if (stream == null)
            {
                stream = Observable
                    .FromEvent<AdinCubeBannerEventManager.OnAdClickedDelegate>(
                        action => new AdinCubeBannerEventManager.OnAdClickedDelegate(() => action()),
                        action => AdinCubeBannerEventManager.OnAdClicked += action,
                        action => AdinCubeBannerEventManager.OnAdClicked -= action
                    );
            }
            // Every call adds one handler to OnAdClicked, so ten subscribers mean ten handlers
            // until they are disposed.
            return stream.Subscribe(observer);
        }
    }
}
