/*
 * Exposes the static rewarded-ad shown event as a stream of Unit, built lazily on first subscribe.
 */
using System;
using JetBrains.Annotations;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using UniRx;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded
{
	[UsedImplicitly]
	public class AdinCubeRewardedShownStream : IAdinCubeRewardedShownStream
	{
		private IObservable<Unit> stream;

		public IDisposable Subscribe(IObserver<Unit> observer)
		{
			if (this.stream == null)
			{
				// FromEvent adds a separate handler to OnAdShown for each subscription and removes
				// it on dispose. The converter wraps the subscriber's callback in an
				// OnAdShownDelegate that ignores the event's arguments.
				this.stream = Observable.FromEvent<AdinCubeRewardedEventManager.OnAdShownDelegate>((Action action) => delegate
				{
					action();
				}, delegate(AdinCubeRewardedEventManager.OnAdShownDelegate action)
				{
					AdinCubeRewardedEventManager.OnAdShown += action;
				}, delegate(AdinCubeRewardedEventManager.OnAdShownDelegate action)
				{
					AdinCubeRewardedEventManager.OnAdShown -= action;
				});
			}
			return this.stream.Subscribe(observer);
		}
	}
}
