/*
 * Drives plugin start-up as a chain. Once the game state first becomes Loading, it requests
 * localization. After that, each plugin's first initialized event requests the next step: Adjust,
 * Firebase, the remote config fetch, then AdinCube after configuration is ready, and finally
 * loading completed. Requests go out through replay subjects behind the typed Subscribe overloads,
 * so a late consumer still receives its request. A shared stopwatch times each step and logs it in
 * debug builds. The handlers are not gated on one another; the order holds only because each
 * initialized stream fires after its request.
 */
using System;
using System.Diagnostics;
using Configuration.Streams;
using Common.Zenject;
using JetBrains.Annotations;
using Loading.Streams;
using PluginsAdditions.AdinCubeAdditions.Signals;
using PluginsAdditions.AdjustAdditions.Signals;
using PluginsAdditions.FirebaseAdditions.Signals;
using PluginsAdditions.LocalizationAdditions.Signals;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;
using Debug = UnityEngine.Debug;

namespace PluginsAdditions.PluginInitializationOrder.Controllers
{
	[UsedImplicitly]
	public class PluginInitializationOrderController : AbstractController, IObservable<WantToInitializeLocalizationInfo>, IObservable<WantToInitializeAdinCubeInfo>, IObservable<WantToInitializeAdjustInfo>, IObservable<WantToInitializeFirebaseInfo>, IObservable<WantToFetchRemoteConfig>, ILoadingCompletedStream, IObservable<Unit>
	{
		/// <summary>
		/// Each replay subject replays what it has emitted to new subscribers; here each carries at
		/// most one value, since every handler fires once.
		/// </summary>
		private readonly ReplaySubject<WantToInitializeAdinCubeInfo> wantToInitializeAdinCubeSubject = new ReplaySubject<WantToInitializeAdinCubeInfo>();

		private readonly ReplaySubject<WantToInitializeAdjustInfo> wantToInitializeAdjustSubject = new ReplaySubject<WantToInitializeAdjustInfo>();

		private readonly ReplaySubject<WantToInitializeFirebaseInfo> wantToInitializeFirebaseSubject = new ReplaySubject<WantToInitializeFirebaseInfo>();

		private readonly ReplaySubject<WantToInitializeLocalizationInfo> wantToInitializeLocalizationSubject = new ReplaySubject<WantToInitializeLocalizationInfo>();

		private readonly ReplaySubject<WantToFetchRemoteConfig> wantToFetchRemoteConfigSubject = new ReplaySubject<WantToFetchRemoteConfig>();

		private readonly ReplaySubject<Unit> loadingCompletedSubject = new ReplaySubject<Unit>();

		[Inject]
		private readonly IObservable<AdinCubeInitializedInfo> adinCubeInitializedStream;

		[Inject]
		private readonly IObservable<FirebaseInitializedInfo> firebaseInitializedStream;

		[Inject]
		private readonly IConfigurationReadyStream configurationReadyStream;

		[Inject]
		private readonly IObservable<LocalizationInitializedInfo> localizationInitializedStream;

		[Inject]
		private readonly IObservable<AdjustInitializedInfo> adjustInitializedStream;

		[Inject]
		private readonly ICurrentGameStateStream currentGameStateStream;

		/// <summary>
		/// Restarted after each step, so each logged time covers only the span from one request to
		/// the matching initialized event.
		/// </summary>
		private Stopwatch stopwatch = new Stopwatch();

		protected override void InitializeController()
		{
			// First makes this fire only on the first Loading state; later Loading states do not
			// restart the chain.
			ObservableExtensions.Subscribe<GameState>(Observable.First<GameState>(Observable.Where<GameState>(this.currentGameStateStream, (GameState gameState) => gameState == GameState.Loading)), delegate
			{
				this.stopwatch.Reset();
				this.stopwatch.Start();
				this.wantToInitializeLocalizationSubject.OnNext(default(WantToInitializeLocalizationInfo));
			}).AddTo(base.Disposable);
			// Pattern for each step: log and reset the timer for the step that just finished,
			// restart it, then request the next step.
			ObservableExtensions.Subscribe<LocalizationInitializedInfo>(Observable.First<LocalizationInitializedInfo>(this.localizationInitializedStream), delegate(LocalizationInitializedInfo _)
			{
				this.PrintPluginInitializationTiming<LocalizationInitializedInfo>();
				this.stopwatch.Start();
				this.wantToInitializeAdjustSubject.OnNext(default(WantToInitializeAdjustInfo));
			}).AddTo(base.Disposable);
			ObservableExtensions.Subscribe<AdjustInitializedInfo>(Observable.First<AdjustInitializedInfo>(this.adjustInitializedStream), delegate(AdjustInitializedInfo _)
			{
				this.PrintPluginInitializationTiming<AdjustInitializedInfo>();
				this.stopwatch.Start();
				this.wantToInitializeFirebaseSubject.OnNext(default(WantToInitializeFirebaseInfo));
			}).AddTo(base.Disposable);
			ObservableExtensions.Subscribe<FirebaseInitializedInfo>(Observable.First<FirebaseInitializedInfo>(this.firebaseInitializedStream), delegate(FirebaseInitializedInfo _)
			{
				this.PrintPluginInitializationTiming<FirebaseInitializedInfo>();
				this.stopwatch.Start();
				this.wantToFetchRemoteConfigSubject.OnNext(default(WantToFetchRemoteConfig));
			}).AddTo(base.Disposable);
			// The time logged here covers the span since the remote config request, labelled with
			// the configuration stream's type.
			ObservableExtensions.Subscribe<Unit>(Observable.First<Unit>(this.configurationReadyStream), delegate
			{
				this.PrintPluginInitializationTiming<IConfigurationReadyStream>();
				this.stopwatch.Start();
				this.wantToInitializeAdinCubeSubject.OnNext(default(WantToInitializeAdinCubeInfo));
			}).AddTo(base.Disposable);
			// Last step: emits on the loading-completed stream and does not restart the timer.
			ObservableExtensions.Subscribe<AdinCubeInitializedInfo>(Observable.First<AdinCubeInitializedInfo>(this.adinCubeInitializedStream), delegate
			{
				this.PrintPluginInitializationTiming<AdinCubeInitializedInfo>();
				this.loadingCompletedSubject.OnNext(Unit.Default);
			}).AddTo(base.Disposable);
		}

		/// <summary>
		/// Stops the stopwatch, logs the elapsed time labelled with T, and resets it, so callers
		/// must call Start afterwards. For example, 420 ms for Adjust logs "It Took 420ms to
		/// initialize" followed by the AdjustInitializedInfo type name.
		/// </summary>
		private void PrintPluginInitializationTiming<T>()
		{
			this.stopwatch.Stop();
			if (Debug.isDebugBuild)
			{
				Debug.LogFormat("PLUGIN INITIALIZATION ORDER : It Took {0}ms to initialize {1}", new object[2]
				{
					this.stopwatch.ElapsedMilliseconds,
					typeof(T)
				});
			}
			this.stopwatch.Reset();
		}

		public IDisposable Subscribe(IObserver<WantToInitializeAdinCubeInfo> observer)
		{
			return this.wantToInitializeAdinCubeSubject.Subscribe(observer);
		}

		public IDisposable Subscribe(IObserver<WantToInitializeAdjustInfo> observer)
		{
			return this.wantToInitializeAdjustSubject.Subscribe(observer);
		}

		public IDisposable Subscribe(IObserver<WantToInitializeFirebaseInfo> observer)
		{
			return this.wantToInitializeFirebaseSubject.Subscribe(observer);
		}

		public IDisposable Subscribe(IObserver<WantToInitializeLocalizationInfo> observer)
		{
			return this.wantToInitializeLocalizationSubject.Subscribe(observer);
		}

		/// <summary>
		/// Backs ILoadingCompletedStream; fires once AdinCube reports initialized.
		/// </summary>
		public IDisposable Subscribe(IObserver<Unit> observer)
		{
			return this.loadingCompletedSubject.Subscribe(observer);
		}

		public IDisposable Subscribe(IObserver<WantToFetchRemoteConfig> observer)
		{
			return this.wantToFetchRemoteConfigSubject.Subscribe(observer);
		}
	}
}
