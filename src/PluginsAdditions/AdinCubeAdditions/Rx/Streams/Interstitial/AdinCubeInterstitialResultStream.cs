/*
 * Turns each request to show an interstitial into a stream of outcomes: hidden events become
 * Completed and error events become Error. Its three source streams are injected by Zenject, and
 * Describe composes them for the AbstractHotStream base.
 */
using Common.Reactive;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using System;
using UniRx;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Interstitial
{
    public class AdinCubeInterstitialResultStream : AbstractHotStream<AdinCubeInterstitialResultType>, IAdinCubeInterstitialResultStream
    {
        /// <summary>
        /// Filled by Zenject injection, so all three fields are null until injection runs and must
        /// be set before Describe is used.
        /// </summary>
        [Inject]
        private IAdinCubeInterstitialHiddenStream adinCubeInterstitialHiddenStream;
        [Inject]
        private IAdinCubeInterstitialErrorStream adinCubeInterstitialErrorStream;
        [Inject]
        private IWantToShowInterstitialStream wantToShowInterstitialStream;

        protected override IObservable<AdinCubeInterstitialResultType> Describe()
        {
            // Nothing is emitted before the first want-to-show event. Switch disposes the previous
            // inner merge whenever a new request arrives, so only the latest request's listeners
            // stay active. Within one request, every hidden or error event is mapped, not just the
            // first.
            return wantToShowInterstitialStream
                .Select(_ => Observable.Merge(
                    adinCubeInterstitialHiddenStream
                        .Select(__ => AdinCubeInterstitialResultType.Completed),
                    adinCubeInterstitialErrorStream
                        .Select(___ => AdinCubeInterstitialResultType.Error)
                ))
                .Switch();
        }
    }
}
