/*
 * Turns each request to show a rewarded ad into one result (completed, error or skipped) tagged
 * with that request's source info. Each request from the want-to-show stream maps to an inner
 * stream. Switch drops the previous request's inner stream when a new request arrives, so each
 * result belongs to the latest request.
 */
using System;
using JetBrains.Annotations;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using UniRx;
using UnityEngine;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded
{
	[UsedImplicitly]
	public class AdinCubeRewardedResultStream<TSourceInfo> : IAdinCubeRewardedResultStream<TSourceInfo>
	{
		/// <summary>
		/// Built on the first Subscribe call and reused by every later call.
		/// </summary>
		private IObservable<AdinCubeRewardedResult<TSourceInfo>> stream;

		[Inject]
		private readonly IAdinCubeRewardedCompletedStream rewardedCompletedStream;

		[Inject]
		private readonly IAdinCubeRewardedErrorStream rewardedErrorStream;

		[Inject]
		private readonly IAdinCubeRewardedHiddenStream rewardedHiddenStream;

		[Inject]
		private readonly IWantToShowRewardedStream<TSourceInfo> wantToShowRewardedStream;

		public IDisposable Subscribe(IObserver<AdinCubeRewardedResult<TSourceInfo>> observer)
		{
			if (this.stream == null)
			{
				// With no network, an Error result is emitted after one second without waiting for
				// ad events. Otherwise the first of the three mapped ad events wins and the inner
				// stream ends. Hidden is delayed two seconds so that a completed or error event
				// arriving soon after the ad closes wins: hidden at t=0 and completed at t=0.5
				// yields Completed.
				IConnectableObservable<AdinCubeRewardedResult<TSourceInfo>> publish = Observable.Publish<AdinCubeRewardedResult<TSourceInfo>>(Observable.Switch<AdinCubeRewardedResult<TSourceInfo>>(Observable.Select<TSourceInfo, IObservable<AdinCubeRewardedResult<TSourceInfo>>>(this.wantToShowRewardedStream, (TSourceInfo sourceInfo) => (Application.internetReachability == NetworkReachability.NotReachable) ? Observable.Delay<AdinCubeRewardedResult<TSourceInfo>>(Observable.Return<AdinCubeRewardedResult<TSourceInfo>>(new AdinCubeRewardedResult<TSourceInfo>
				{
					ResultType = AdinCubeRewardedResultType.Error,
					SourceInfo = sourceInfo
				}), TimeSpan.FromSeconds(1.0)) : Observable.First<AdinCubeRewardedResult<TSourceInfo>>(Observable.Merge<AdinCubeRewardedResult<TSourceInfo>>(new IObservable<AdinCubeRewardedResult<TSourceInfo>>[3]
				{
					Observable.Select<Unit, AdinCubeRewardedResult<TSourceInfo>>(this.rewardedCompletedStream, (Unit _) => new AdinCubeRewardedResult<TSourceInfo>
					{
						ResultType = AdinCubeRewardedResultType.Completed,
						SourceInfo = sourceInfo
					}),
					Observable.Select<Unit, AdinCubeRewardedResult<TSourceInfo>>(Observable.AsUnitObservable<string>(this.rewardedErrorStream), (Unit _) => new AdinCubeRewardedResult<TSourceInfo>
					{
						ResultType = AdinCubeRewardedResultType.Error,
						SourceInfo = sourceInfo
					}),
					Observable.Select<Unit, AdinCubeRewardedResult<TSourceInfo>>(Observable.Delay<Unit>(this.rewardedHiddenStream, TimeSpan.FromSeconds(2.0)), (Unit _) => new AdinCubeRewardedResult<TSourceInfo>
					{
						ResultType = AdinCubeRewardedResultType.Skipped,
						SourceInfo = sourceInfo
					})
				})))));
				// RefCount connects to the source on the first subscriber and disconnects when the
				// last one leaves.
				this.stream = Observable.RefCount<AdinCubeRewardedResult<TSourceInfo>>(publish);
			}
			return this.stream.Subscribe(observer);
		}
	}
}
