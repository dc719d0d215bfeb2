/*
 * Shows an interstitial ad on request, but only after AdinCube setup has been signalled. Each
 * initialised signal switches to the show-request stream, so requests made before the first signal
 * are not seen and a repeated signal just resubscribes. A request that arrives while no ad is
 * ready is dropped, not queued.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using System;
using UniRx;
using Zenject;
using UnityEngine;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Controllers
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class AdInCubeInterstitialController : IInitializable, IDisposable
    {
        [Inject] private IAdinCubeInitializedStream adinCubeInitializedStream;

        [Inject] private IWantToShowInterstitialStream wantToShowInterstitialStream;

        #region Private values

        private readonly CompositeDisposable disposable = new CompositeDisposable();

        #endregion

        public void Initialize()
        {
            adinCubeInitializedStream
                .Select<Unit, IObservable<Unit>>(_ => wantToShowInterstitialStream)
                .Switch()
                .Do(_ => TryToShow())
                .Subscribe()
                .AddTo(disposable);
        }

        /// <summary>
        /// Readiness is checked on every request because the initialised signal does not mean an ad
        /// is loaded.
        /// </summary>
        private static void TryToShow()
        {
            if (AdinCube.Interstitial.IsReady())
            {
                AdinCube.Interstitial.Show();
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
