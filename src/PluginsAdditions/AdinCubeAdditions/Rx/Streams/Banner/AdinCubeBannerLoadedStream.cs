/*
 * Turns the AdinCube banner loaded event into an observable of Unit. The observable is built once
 * on the first Subscribe and then shared, while each subscriber gets its own handler on the static
 * event until it disposes its subscription.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Streams.Banner;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using System;
using UniRx;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Banner
{
    public class AdinCubeBannerLoadedStream : IAdinCubeBannerLoadedStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                // The delegate wrapper ignores the event's own signature and sends a bare Unit
                // notification for each load.
                stream = Observable
                    .FromEvent<AdinCubeBannerEventManager.OnAdLoadedDelegate>(
                        action => new AdinCubeBannerEventManager.OnAdLoadedDelegate(() => action()),
                        action => AdinCubeBannerEventManager.OnAdLoaded += action,
                        action => AdinCubeBannerEventManager.OnAdLoaded -= action
                    );
            }     
            // Subscribers only see loads that happen after they subscribe; earlier loads are not
            // replayed.
            return stream.Subscribe(observer);
        }
    }
}
