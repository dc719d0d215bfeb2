/*
 * Emits rewarded error messages from AdinCubeRewardedEventManager.OnError, plus the text "Emulated
 * Error" whenever E is pressed. It has the same structure as the interstitial error stream,
 * including the shared E key.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using System;
using UniRx;
using UnityEngine;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded
{
    public class AdinCubeRewardedErrorStream : IAdinCubeRewardedErrorStream
    {
        private IObservable<string> stream;

        public IDisposable Subscribe(IObserver<string> observer)
        {
            if (stream == null)
            {
                // The string-typed FromEvent overload passes each error message through unchanged
                // to observers.
                stream = Observable.Merge(
                    Observable.FromEvent<AdinCubeRewardedEventManager.OnErrorDelegate, string>(
                        action => error => action(error),
                        action => AdinCubeRewardedEventManager.OnError += action,
                        action => AdinCubeRewardedEventManager.OnError -= action
                    ),
                    Observable.EveryUpdate()
                        .Where(_ => Input.GetKeyDown(KeyCode.E))
                        .Select(_ => "Emulated Error")
                );
            }

            // Because both error streams watch E, a single press emits on each of them that has a
            // live subscriber.
            return stream.Subscribe(observer);
        }
    }
}
