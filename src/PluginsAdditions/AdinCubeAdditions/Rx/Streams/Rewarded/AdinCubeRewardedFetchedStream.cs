/*
 * Signals that a rewarded ad is available, combining AdinCubeRewardedEventManager.OnAdFetched with
 * presses of F. New subscribers also get an immediate signal if an ad is already ready, so they do
 * not wait for the next fetch event.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using System;
using UniRx;
using UnityEngine;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded
{
    public class AdinCubeRewardedFetchedStream : IAdinCubeRewardedFetchedStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                // Only the event and key sources are cached here; the readiness check below is
                // made at each subscription instead.
                stream = Observable.Merge(
                    Observable.FromEvent<AdinCubeRewardedEventManager.OnAdFetchedDelegate>(
                        action => () => action(),
                        action => AdinCubeRewardedEventManager.OnAdFetched += action,
                        action => AdinCubeRewardedEventManager.OnAdFetched -= action
                    ),
                    Observable.EveryUpdate()
                        .Where(_ => Input.GetKeyDown(KeyCode.F))
                        .AsUnitObservable()
                );
            }

            // IsReady is evaluated per call. If it returns true, StartWith emits one Unit to this
            // observer before any events; otherwise the observer waits for the next fetch event or
            // F press.
            return (AdinCube.Rewarded.IsReady() ? stream.StartWith(Unit.Default) : stream).Subscribe(observer);
        }
    }
}
