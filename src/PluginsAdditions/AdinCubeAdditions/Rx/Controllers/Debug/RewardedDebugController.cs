/*
 * Surfaces every rewarded-ad event on the device for debugging, writing a UniRx debug trace, a
 * native log line and a native toast per event. Initialize subscribes once to each of the seven
 * injected rewarded streams, passing the error text through for the Error and FetchError streams.
 * Dispose ends all of those subscriptions at once through the shared CompositeDisposable, so a
 * subscription that was never added to it would outlive this controller.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using System;
using UniRx;
using UniRx.Diagnostics;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Controllers.Debug
{
	public class RewardedDebugController : IInitializable, IDisposable
	{
		/// <summary>
		/// Each field is filled by Zenject before Initialize runs; any missing binding makes
		/// resolution fail rather than leaving a null here.
		/// </summary>
		[Inject]
		private IAdinCubeRewardedClickedStream adinCubeRewardedClickedStream;

		[Inject]
		private IAdinCubeRewardedErrorStream adinCubeRewardedErrorStream;

		[Inject]
		private IAdinCubeRewardedFetchedStream adinCubeRewardedFetchedStream;

		[Inject]
		private IAdinCubeRewardedFetchErrorStream adinCubeRewardedFetchErrorStream;

		[Inject]
		private IAdinCubeRewardedCompletedStream adinCubeRewardedCompletedStream;

		[Inject]
		private IAdinCubeRewardedHiddenStream adinCubeRewardedHiddenStream;

		[Inject]
		private IAdinCubeRewardedShownStream adinCubeRewardedShownStream;

		/// <summary>
		/// Collects every subscription made in Initialize so that Dispose can end them in a single
		/// call.
		/// </summary>
		private readonly CompositeDisposable disposable = new CompositeDisposable();

		/// <summary>
		/// Each chain does nothing until Subscribe is reached, and the empty Subscribe exists only
		/// to run the side effects in Debug and the two Do steps.
		/// </summary>
		public void Initialize()
		{
            // Clicked
            adinCubeRewardedClickedStream
                .Debug("DEBUG : adinCubeRewardedClickedStream")
                .Do(_ => AdinCube.NativeLog("AdinCube - Rewarded : Clicked"))
                .Do(_ => AdinCube.NativeToast("AdinCube - Rewarded : Clicked"))
                .Subscribe()
                .AddTo(disposable);
            // Error
            adinCubeRewardedErrorStream
                .Debug("DEBUG : adinCubeRewardedErrorStream")
                .Do(error => AdinCube.NativeLog("AdinCube - Rewarded : Error : " + error))
                .Do(error => AdinCube.NativeToast("AdinCube - Rewarded : Error : " + error))
                .Subscribe()
                .AddTo(disposable);
            // Fetched
            adinCubeRewardedFetchedStream
                .Debug("DEBUG : adinCubeRewardedFetchedStream")
                .Do(_ => AdinCube.NativeLog("AdinCube - Rewarded : Fetched"))
                .Do(_ => AdinCube.NativeToast("AdinCube - Rewarded : Fetched"))
                .Subscribe()
                .AddTo(disposable);
            // FetchError
            adinCubeRewardedFetchErrorStream
                .Debug("DEBUG : adinCubeRewardedFetchErrorStream")
                .Do(error => AdinCube.NativeLog("AdinCube - Rewarded : FetchError : " + error))
                .Do(error => AdinCube.NativeToast("AdinCube - Rewarded : FetchError : " + error))
                .Subscribe()
                .AddTo(disposable);
            // Completed
            adinCubeRewardedCompletedStream
                .Debug("DEBUG : adinCubeRewardedCompletedStream")
                .Do(_ => AdinCube.NativeLog("AdinCube - Rewarded : Completed"))
                .Do(_ => AdinCube.NativeToast("AdinCube - Rewarded : Completed"))
                .Subscribe()
                .AddTo(disposable);
            // Hidden
            adinCubeRewardedHiddenStream
                .Debug("DEBUG : adinCubeRewardedHiddenStream")
                .Do(_ => AdinCube.NativeLog("AdinCube - Rewarded : Hidden"))
                .Do(_ => AdinCube.NativeToast("AdinCube - Rewarded : Hidden"))
                .Subscribe()
                .AddTo(disposable);
            // Shown
            adinCubeRewardedShownStream
                .Debug("DEBUG : adinCubeRewardedShownStream")
                .Do(_ => AdinCube.NativeLog("AdinCube - Rewarded : Shown"))
                .Do(_ => AdinCube.NativeToast("AdinCube - Rewarded : Shown"))
                .Subscribe()
                .AddTo(disposable);
        }

        /// <summary>
        /// After this runs, no further events are logged or toasted, even if the streams keep
        /// firing.
        /// </summary>
        public void Dispose()
		{
			disposable?.Dispose();
		}
	}
}
