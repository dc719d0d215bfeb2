/*
 * Emits a Unit when a rewarded ad completes, either from
 * AdinCubeRewardedEventManager.OnAdCompleted or when R is pressed. Both sources are merged into
 * one lazily built observable.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using System;
using UniRx;
using UnityEngine;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded
{
    public class AdinCubeRewardedCompletedStream : IAdinCubeRewardedCompletedStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                // The key path polls Input.GetKeyDown(KeyCode.R) every frame and converts each
                // true result to Unit, giving one emission per press.
                stream = Observable.Merge(
                    Observable.FromEvent<AdinCubeRewardedEventManager.OnAdCompletedDelegate>(
                        action => () => action(),
                        action => AdinCubeRewardedEventManager.OnAdCompleted += action,
                        action => AdinCubeRewardedEventManager.OnAdCompleted -= action
                    ),
                    Observable.EveryUpdate()
                        .Where(_ => Input.GetKeyDown(KeyCode.R))
                        .AsUnitObservable()
                );
            }

            // Subscribing hooks OnAdCompleted and starts the frame polling; disposing the handle
            // ends both.
            return stream.Subscribe(observer);
        }
    }
}
