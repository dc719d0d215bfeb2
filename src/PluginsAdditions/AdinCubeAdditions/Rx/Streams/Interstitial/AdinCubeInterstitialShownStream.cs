/*
 * Exposes AdinCubeInterstitialEventManager.OnAdShown as a Unit observable that emits whenever an
 * interstitial is shown.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using System;
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Interstitial
{
    public class AdinCubeInterstitialShownStream : IAdinCubeInterstitialShownStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                // The delegate conversion wraps the UniRx action in a parameterless
                // OnAdShownDelegate so it matches the event's signature.
                stream = Observable.FromEvent<AdinCubeInterstitialEventManager.OnAdShownDelegate>(
                    action => () => action(),
                    action => AdinCubeInterstitialEventManager.OnAdShown += action,
                    action => AdinCubeInterstitialEventManager.OnAdShown -= action
                );
            }

            // The stream is created at most once per instance, and every Subscribe adds an
            // independent handler to the static event.
            return stream.Subscribe(observer);
        }
    }
}
