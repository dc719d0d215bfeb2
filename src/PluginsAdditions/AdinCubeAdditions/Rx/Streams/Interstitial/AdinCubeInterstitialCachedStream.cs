/*
 * Exposes AdinCubeInterstitialEventManager.OnAdCached as a Unit observable that emits once each
 * time the event fires.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using System;
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Interstitial
{
    public class AdinCubeInterstitialCachedStream : IAdinCubeInterstitialCachedStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                // The first lambda adapts the UniRx callback to the parameterless
                // OnAdCachedDelegate, and the other two add and remove it on the static event.
                stream = Observable.FromEvent<AdinCubeInterstitialEventManager.OnAdCachedDelegate>(
                    action => () => action(),
                    action => AdinCubeInterstitialEventManager.OnAdCached += action,
                    action => AdinCubeInterstitialEventManager.OnAdCached -= action
                );
            }

            // Every subscriber gets its own handler on OnAdCached, which is removed when that
            // subscription is disposed.
            return stream.Subscribe(observer);
        }
    }
}
