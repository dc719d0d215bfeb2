/*
 * Emits interstitial error messages from AdinCubeInterstitialEventManager.OnError, merged with a
 * keyboard path where pressing E emits the text "Emulated Error". Both sources feed one string
 * observable, which is built once and reused for every subscriber.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using System;
using UniRx;
using UnityEngine;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Interstitial
{
    public class AdinCubeInterstitialErrorStream : IAdinCubeInterstitialErrorStream
    {
        private IObservable<string> stream;

        public IDisposable Subscribe(IObserver<string> observer)
        {
            if (stream == null)
            {
                // EveryUpdate polls once per frame, so a single E press yields exactly one
                // emission. The rewarded error stream also listens to E, so one press reaches both
                // streams if both are subscribed.
                stream = Observable.Merge(
                    Observable.FromEvent<AdinCubeInterstitialEventManager.OnErrorDelegate, string>(
                        action => error => action(error),
                        action => AdinCubeInterstitialEventManager.OnError += action,
                        action => AdinCubeInterstitialEventManager.OnError -= action
                    ),
                    Observable.EveryUpdate()
                        .Where(_ => Input.GetKeyDown(KeyCode.E))
                        .Select(_ => "Emulated Error")
                );
            }

            // Subscribing attaches a handler to OnError and starts the per-frame key polling;
            // disposing stops both.
            return stream.Subscribe(observer);
        }
    }
}
