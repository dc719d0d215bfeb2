/*
 * Publishes whether a rewarded video can be shown, true only while the network is reachable and a
 * rewarded ad has been fetched since the last show request. A fetched event raises a flag, a show
 * request lowers it, and an every-frame poll combines the flag with reachability into the observed
 * reactive property.
 */
using Common.Zenject;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using System;
using UniRx;
using UnityEngine;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Controllers
{
    /// <summary>
    /// TSourceInfo only selects which typed show-request stream is injected; it must match the type
    /// used by the installer's rewarded bindings.
    /// </summary>
    public class IsRewardedVideoReadyController<TSourceInfo> : AbstractController, IIsRewardedVideoReadyController, IIsRewardedVideoReadyStream
    {
        [Inject]
        private IAdinCubeRewardedFetchedStream rewardedFetchedStream;
        [Inject]
        private IWantToShowRewardedStream<TSourceInfo> wantToShowRewardedStream;

        private readonly ReactiveProperty<bool> isRewardedVideoReady = new ReactiveProperty<bool>(false);
        public ReactiveProperty<bool> IsRewardedVideoReady => isRewardedVideoReady;

        /// <summary>
        /// Example: fetched, then a show request, leaves this false, so the property turns false on
        /// the next frame even with a connection.
        /// </summary>
        private bool isFetched;

        protected override void InitializeController()
        {
            // Fetching
            rewardedFetchedStream
                .Subscribe(_ => isFetched = true)
                .AddTo(Disposable);

            // Writing the same value each frame is harmless, because the property only notifies
            // when the value differs.
            Observable
              .EveryUpdate()
              .Subscribe(_ => isRewardedVideoReady.Value = (Application.internetReachability != NetworkReachability.NotReachable && isFetched))
              .AddTo(Disposable);

            wantToShowRewardedStream
                .Subscribe(_ => isFetched = false)
                .AddTo(Disposable);
        }

        /// <summary>
        /// A new subscriber immediately gets the current value, false before any fetch.
        /// </summary>
        public IDisposable Subscribe(IObserver<bool> observer)
        {
            return isRewardedVideoReady.Subscribe(observer);
        }
    }
}
