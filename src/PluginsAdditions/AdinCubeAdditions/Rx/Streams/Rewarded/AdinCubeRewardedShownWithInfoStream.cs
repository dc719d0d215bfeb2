/*
 * Emits the source info of the latest show request when the next ad-shown event arrives. Each
 * request switches to a fresh wait for the first shown event, cancelling any earlier wait.
 */
using System;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using UniRx;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded
{
	public class AdinCubeRewardedShownWithInfoStream<TSourceInfo> : IAdinCubeRewardedShownWithInfoStream<TSourceInfo>
	{
		private IObservable<TSourceInfo> stream;

		private CompositeDisposable disposable = new CompositeDisposable();

		[Inject]
		private readonly IWantToShowRewardedStream<TSourceInfo> wantToShowRewardedStream;

		[Inject]
		private readonly IAdinCubeRewardedShownStream adinCubeRewardedShownStream;

		public IDisposable Subscribe(IObserver<TSourceInfo> observer)
		{
			if (this.stream == null)
			{
				// Connected at once rather than through RefCount, so the pairing keeps running
				// with no subscribers. The connection is held in the composite disposable.
				IConnectableObservable<TSourceInfo> publish = Observable.Publish<TSourceInfo>(Observable.Switch<TSourceInfo>(Observable.Select<TSourceInfo, IObservable<TSourceInfo>>(this.wantToShowRewardedStream, (TSourceInfo sourceInfo) => Observable.First<TSourceInfo>(Observable.Select<Unit, TSourceInfo>(this.adinCubeRewardedShownStream, (Unit _) => sourceInfo)))));
				this.stream = publish;
				this.disposable.Add(publish.Connect());
			}
			return this.stream.Subscribe(observer);
		}
	}
}
