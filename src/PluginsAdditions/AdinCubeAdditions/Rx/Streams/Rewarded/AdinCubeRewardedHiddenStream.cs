/*
 * Emits a Unit when a rewarded ad is hidden, either from AdinCubeRewardedEventManager.OnAdHidden
 * or when H is pressed.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using System;
using UniRx;
using UnityEngine;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded
{
    public class AdinCubeRewardedHiddenStream : IAdinCubeRewardedHiddenStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                // The H key is shared with the interstitial hidden stream, so one press emits on
                // both if both are subscribed.
                stream = Observable.Merge(
                    Observable.FromEvent<AdinCubeRewardedEventManager.OnAdHiddenDelegate>(
                        action => () => action(),
                        action => AdinCubeRewardedEventManager.OnAdHidden += action,
                        action => AdinCubeRewardedEventManager.OnAdHidden -= action
                    ),
                    Observable.EveryUpdate()
                        .Where(_ => Input.GetKeyDown(KeyCode.H))
                        .AsUnitObservable()
                );
            }

            // Each observer gets its own OnAdHidden handler and per-frame key poll, and both are
            // released on dispose.
            return stream.Subscribe(observer);
        }
    }
}
