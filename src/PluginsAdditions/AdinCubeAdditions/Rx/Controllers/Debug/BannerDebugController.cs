/*
 * Reports banner ad events for debugging: each of the four injected banner streams goes through
 * UniRx's Debug operator, then writes a line to the native log and shows a native toast. The four
 * subscriptions are independent and share one CompositeDisposable, so Dispose ends all of them
 * together.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using UniRx;
using UniRx.Diagnostics;
using UnityEngine;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Controllers.Debug
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class BannerDebugController : IInitializable, System.IDisposable
    {
        [Inject] private IAdinCubeBannerClickedStream adinCubeBannerClickedStream;
        [Inject] private IAdinCubeBannerErrorStream adinCubeBannerErrorStream;
        [Inject] private IAdinCubeBannerLoadedStream adinCubeBannerLoadedStream;
        [Inject] private IAdinCubeBannerShownStream adinCubeBannerShownStream;

        #region Private values

        private readonly CompositeDisposable disposable = new CompositeDisposable();

        #endregion

        /// <summary>
        /// Debug sits before the Do calls, so it also logs subscription, completion and errors,
        /// which the native log and toast lines do not.
        /// </summary>
        public void Initialize()
        {
            adinCubeBannerClickedStream
                .Debug("DEBUG : adinCubeBannerClickedStream")
                .Do(_ => AdinCube.NativeLog($"AdinCube - Banner : Clicked"))
                .Do(_ => AdinCube.NativeToast($"AdinCube - Banner : Clicked"))
                .Subscribe()
                .AddTo(disposable);

            // The error value is placed in both messages through its string form; the other three
            // streams log fixed text only.
            adinCubeBannerErrorStream
                .Debug("DEBUG : adinCubeBannerErrorStream")
                .Do(error => AdinCube.NativeLog($"AdinCube - Banner : Error : {error}"))
                .Do(error => AdinCube.NativeToast($"AdinCube - Banner : Error : {error}"))
                .Subscribe()
                .AddTo(disposable);

            adinCubeBannerLoadedStream
                .Debug("DEBUG : adinCubeBannerLoadedStream")
                .Do(_ => AdinCube.NativeLog($"AdinCube - Banner : Loaded"))
                .Do(_ => AdinCube.NativeToast($"AdinCube - Banner : Loaded"))
                .Subscribe()
                .AddTo(disposable);

            adinCubeBannerShownStream
                .Debug("DEBUG : adinCubeBannerShownStream")
                .Do(_ => AdinCube.NativeLog($"AdinCube - Banner : Shown"))
                .Do(_ => AdinCube.NativeToast($"AdinCube - Banner : Shown"))
                .Subscribe()
                .AddTo(disposable);
        }

        /// <summary>
        /// After disposal no banner event produces a log line or toast.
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
