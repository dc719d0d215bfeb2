/*
 * Fetches and shows rewarded ads on request once AdinCube setup has been signalled. Two
 * independent pipelines each switch from the initialised stream to a request stream, so requests
 * before initialisation are ignored and a repeated initialised signal resubscribes. Fetch requests
 * are skipped when an ad is already ready, and show requests are skipped when none is, so a show
 * only works after a fetch has completed.
 */
using System;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using UniRx;
using Zenject;
using UnityEngine;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Controllers
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class AdInCubeRewardedController<TSourceInfo> : IInitializable, IDisposable
    {
        [Inject] private IAdinCubeInitializedStream adinCubeInitializedStream;

        [Inject] private IWantToFetchRewardedStream wantToFetchRewardedStream;
        [Inject] private IWantToShowRewardedStream<TSourceInfo> wantToShowRewardedStream;

        #region Private values

        private readonly CompositeDisposable disposable = new CompositeDisposable();

        #endregion

        public void Initialize()
        {
            adinCubeInitializedStream
                .Select<Unit, IObservable<Unit>>(_ => wantToFetchRewardedStream)
                .Switch()
                .Do(_ => TryToFetch())
                .Subscribe()
                .AddTo(disposable);

            // The TSourceInfo payload is discarded; only the arrival of a show request matters.
            adinCubeInitializedStream
                .Select<Unit, IObservable<TSourceInfo>>(_ => wantToShowRewardedStream)
                .Switch()
                .Do(_ => TryToShow())
                .Subscribe()
                .AddTo(disposable);
        }

        /// <summary>
        /// Skipping Fetch when an ad is ready avoids reloading one that is already waiting to be
        /// shown.
        /// </summary>
        private static void TryToFetch()
        {
            if (!AdinCube.Rewarded.IsReady())
            {
                AdinCube.Rewarded.Fetch();
            }
        }

        private static void TryToShow()
        {
            if (AdinCube.Rewarded.IsReady())
            {
                AdinCube.Rewarded.Show();
            }
        }

        public void Dispose()
        {
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
