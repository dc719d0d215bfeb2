/*
 * Reports interstitial ad events for debugging: each of the five injected interstitial streams,
 * clicked, error, cached, hidden and shown, goes through UniRx's Debug operator, then writes a
 * native log line and shows a native toast. Only the error stream includes its value in the
 * messages. The subscriptions do not depend on AdinCube initialisation and share one
 * CompositeDisposable, so Dispose ends all five together.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using UniRx;
using UniRx.Diagnostics;
using UnityEngine;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Controllers.Debug
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class InterstitialDebugController : IInitializable, System.IDisposable
    {
        [Inject] private IAdinCubeInterstitialClickedStream adinCubeInterstitialClickedStream;
        [Inject] private IAdinCubeInterstitialErrorStream adinCubeInterstitialErrorStream;
        [Inject] private IAdinCubeInterstitialCachedStream adinCubeInterstitialCachedStream;
        [Inject] private IAdinCubeInterstitialHiddenStream adinCubeInterstitialHiddenStream;
        [Inject] private IAdinCubeInterstitialShownStream adinCubeInterstitialShownStream;

        #region Private values

        private readonly CompositeDisposable disposable = new CompositeDisposable();

        #endregion

        public void Initialize()
        {
            // Debug runs first on each stream, so subscription, completion and error notifications
            // reach the Unity log even though the native log and toast only react to values.
            adinCubeInterstitialClickedStream
                .Debug("DEBUG : adinCubeInterstitialClickedStream")
                .Do(_ => AdinCube.NativeLog($"AdinCube - Interstitial : Clicked"))
                .Do(_ => AdinCube.NativeToast($"AdinCube - Interstitial : Clicked"))
                .Subscribe()
                .AddTo(disposable);

            // This same error stream also drives the delayed interstitial re-initialisation, so
            // each logged error is followed by an Init retry about two seconds later.
            adinCubeInterstitialErrorStream
                .Debug("DEBUG : adinCubeInterstitialErrorStream")
                .Do(error => AdinCube.NativeLog($"AdinCube - Interstitial : Error : {error}"))
                .Do(error => AdinCube.NativeToast($"AdinCube - Interstitial : Error : {error}"))
                .Subscribe()
                .AddTo(disposable);

            // Logged as Cached, which is the interstitial event that precedes a show becoming
            // possible.
            adinCubeInterstitialCachedStream
                .Debug("DEBUG : adinCubeInterstitialCachedStream")
                .Do(_ => AdinCube.NativeLog($"AdinCube - Interstitial : Cached"))
                .Do(_ => AdinCube.NativeToast($"AdinCube - Interstitial : Cached"))
                .Subscribe()
                .AddTo(disposable);

            adinCubeInterstitialHiddenStream
                .Debug("DEBUG : adinCubeInterstitialHiddenStream")
                .Do(_ => AdinCube.NativeLog($"AdinCube - Interstitial : Hidden"))
                .Do(_ => AdinCube.NativeToast($"AdinCube - Interstitial : Hidden"))
                .Subscribe()
                .AddTo(disposable);

            adinCubeInterstitialShownStream
                .Debug("DEBUG : adinCubeInterstitialShownStream")
                .Do(_ => AdinCube.NativeLog($"AdinCube - Interstitial : Shown"))
                .Do(_ => AdinCube.NativeToast($"AdinCube - Interstitial : Shown"))
                .Subscribe()
                .AddTo(disposable);
        }

        /// <summary>
        /// Once disposed, later interstitial events produce no native log lines or toasts.
        /// </summary>
        public void Dispose()
        {
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
