/*
 * Wraps the static AdinCubeBannerEventManager.OnAdShown event as a Unit observable, so banner
 * shown notifications can be used with UniRx operators.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using System;
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Banner
{
    public class AdinCubeBannerShownStream : IAdinCubeBannerShownStream
    {
        /// <summary>
        /// Built on the first Subscribe and reused afterwards; it stores only the event wiring, not
        /// a shared subscription.
        /// </summary>
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                stream = Observable.FromEvent<AdinCubeBannerEventManager.OnAdShownDelegate>(
                    action => () => action(),
                    action => AdinCubeBannerEventManager.OnAdShown += action,
                    action => AdinCubeBannerEventManager.OnAdShown -= action
                );
            }

            // Each call attaches its own handler to OnAdShown, and disposing the returned handle
            // detaches that handler.
            return stream.Subscribe(observer);
        }
    }
}
