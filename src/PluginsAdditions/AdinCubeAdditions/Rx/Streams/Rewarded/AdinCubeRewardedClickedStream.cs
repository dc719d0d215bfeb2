/*
 * Exposes AdinCubeRewardedEventManager.OnAdClicked as a Unit observable, with one emission per
 * rewarded click event.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using System;
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded
{
    public class AdinCubeRewardedClickedStream : IAdinCubeRewardedClickedStream
    {
        private IObservable<Unit> stream;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                // The add and remove lambdas tie the observable's lifetime to the static event, so
                // the handler exists only while a subscription is alive.
                stream = Observable.FromEvent<AdinCubeRewardedEventManager.OnAdClickedDelegate>(
                    action => () => action(),
                    action => AdinCubeRewardedEventManager.OnAdClicked += action,
                    action => AdinCubeRewardedEventManager.OnAdClicked -= action
                );
            }

            // Reuses the cached definition, and each observer gets its own handler.
            return stream.Subscribe(observer);
        }
    }
}
