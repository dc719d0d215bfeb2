/*
 * Exposes AdinCubeInterstitialEventManager.OnAdClicked as a Unit observable, with one emission per
 * click event.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using System;
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Interstitial
{
    public class AdinCubeInterstitialClickedStream : IAdinCubeInterstitialClickedStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                // The observable is created once, when this field is still null, and later calls
                // reuse it.
                stream = Observable.FromEvent<AdinCubeInterstitialEventManager.OnAdClickedDelegate>(
                    action => () => action(),
                    action => AdinCubeInterstitialEventManager.OnAdClicked += action,
                    action => AdinCubeInterstitialEventManager.OnAdClicked -= action
                );
            }

            // Each observer registers a separate OnAdClicked handler, and disposing the result
            // unregisters it.
            return stream.Subscribe(observer);
        }
    }
}
