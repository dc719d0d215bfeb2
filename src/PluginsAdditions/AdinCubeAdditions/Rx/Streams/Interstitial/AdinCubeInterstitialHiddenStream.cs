/*
 * Emits a Unit when an interstitial is hidden, either from
 * AdinCubeInterstitialEventManager.OnAdHidden or when H is pressed.
 * AdinCubeInterstitialResultStream maps these emissions to Completed.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using System;
using UniRx;
using UnityEngine;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Interstitial
{
    public class AdinCubeInterstitialHiddenStream : IAdinCubeInterstitialHiddenStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                // The H key is checked every frame through Input.GetKeyDown, so holding the key
                // emits only on the frame it goes down. The rewarded hidden stream watches the
                // same key.
                stream = Observable.Merge(
                    Observable.FromEvent<AdinCubeInterstitialEventManager.OnAdHiddenDelegate>(
                        action => () => action(),
                        action => AdinCubeInterstitialEventManager.OnAdHidden += action,
                        action => AdinCubeInterstitialEventManager.OnAdHidden -= action
                    ),
                    Observable.EveryUpdate()
                        .Where(_ => Input.GetKeyDown(KeyCode.H))
                        .AsUnitObservable()
                );
            }

            // The merged observable is built lazily above; each subscription gets its own event
            // handler and frame poll.
            return stream.Subscribe(observer);
        }
    }
}
