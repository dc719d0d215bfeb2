/*
 * Signals when a new rewarded ad should be fetched. Each time the SDK reports initialization, the
 * stream switches to a merge of an immediate signal and every completed, error, fetch-error or
 * hidden event.
 */
using System;
using Common.Reactive;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using UniRx;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Ad.Streams
{
    public class WantToFetchRewardedStream : AbstractHotStream<Unit>, IWantToFetchRewardedStream
    {
        [Inject] private IAdinCubeRewardedCompletedStream     adinCubeRewardedCompletedStream;
        [Inject] private IAdinCubeRewardedErrorStream         adinCubeRewardedErrorStream;
        [Inject] private IAdinCubeRewardedFetchErrorStream    adinCubeRewardedFetchErrorStream;
        [Inject] private IAdinCubeRewardedHiddenStream        adinCubeRewardedHiddenStream;
        [Inject] private IAdinCubeInitializedStream           adinCubeInitializedStream;

        protected override IObservable<Unit> Describe()
        {
            // Switch drops the merge from any earlier initialization, and Delay holds every signal
            // for 2 seconds. For example, initialization at 0 s asks for a fetch at 2 s, and an ad
            // hidden at 30 s asks for one at 32 s.
            return adinCubeInitializedStream
                  .Select(_ =>
                            Observable.Merge(Observable.ReturnUnit(),
                                             adinCubeRewardedCompletedStream,
                                             adinCubeRewardedErrorStream.AsUnitObservable(),
                                             adinCubeRewardedFetchErrorStream.AsUnitObservable(),
                                             adinCubeRewardedHiddenStream))
                  .Switch().Delay(TimeSpan.FromSeconds(2f));
        }
    }
}
