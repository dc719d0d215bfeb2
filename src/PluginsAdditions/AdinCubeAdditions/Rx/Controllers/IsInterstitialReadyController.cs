/*
 * Publishes whether an interstitial can be shown as a bool that is true only while the device has
 * some network reachability and an interstitial has been cached since the last show request. The
 * cached stream sets a flag, the show-request stream clears it, and a per-frame poll combines the
 * flag with reachability into the reactive property that subscribers observe.
 */
using Common.Zenject;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using System;
using UniRx;
using UnityEngine;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Controllers
{
    public class IsInterstitialReadyController : AbstractController, IIsInterstitialReadyStream, IIsInterstitialReadyController
    {
        [Inject]
        private IAdinCubeInterstitialCachedStream adinCubeInterstitialCachedStream;
        [Inject]
        private IWantToShowInterstitialStream wantToShowInterstitialStream;

        /// <summary>
        /// Starts false, so subscribers see "not ready" until the first frame after a cache event
        /// with a network present.
        /// </summary>
        private readonly ReactiveProperty<bool> isInterstitialReady = new ReactiveProperty<bool>(false);
        public ReactiveProperty<bool> IsInterstitialReady => isInterstitialReady;
         /// <summary>
         /// Set by the cached stream and cleared by a show request; only read inside the per-frame
         /// poll.
         /// </summary>
         private bool isCached;

        protected override void InitializeController()
        {
            // Caching
            adinCubeInterstitialCachedStream
                .Subscribe(_ => isCached = true)
                .AddTo(Disposable);

            // Reachability is polled every frame because it has no event here; assigning an
            // unchanged value to a ReactiveProperty does not re-notify subscribers.
            Observable
                .EveryUpdate()
                .Subscribe(_ => isInterstitialReady.Value = (Application.internetReachability != NetworkReachability.NotReachable && isCached))
                .AddTo(Disposable);

            // A show request consumes the cached ad, so readiness drops on the next frame until
            // another cache event arrives.
            wantToShowInterstitialStream
                .Subscribe(_ => isCached = false)
                .AddTo(Disposable);
        }

        /// <summary>
        /// Subscribers receive the current readiness at once and then each later change.
        /// </summary>
        public IDisposable Subscribe(IObserver<bool> observer)
        {
            return isInterstitialReady.Subscribe(observer);
        }
    }
}
