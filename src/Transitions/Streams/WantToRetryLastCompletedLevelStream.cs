/*
 * Turns presses of the Retry button into the level just played, so it can be started again. Clicks
 * are throttled to the first in each second and paired with the latest game-completed result. That
 * result's CompletedLevel is emitted unchanged.
 */
using System;
using Common.Reactive;
using Configuration.Models;
using Transitions.Models;
using UniRx;
using UnityEngine.UI;
using Zenject;

namespace Transitions.Streams
{
    public class WantToRetryLastCompletedLevelStream<TLevelConfigData, TLevelResultData> : AbstractHotStream<ILevelConfiguration<TLevelConfigData>>,
        IWantToRetryLastCompletedLevelStream<TLevelConfigData>
    {

        [Inject] private IGameCompletedStream<TLevelConfigData, TLevelResultData> gameCompletedStream;
        [Inject(Id = "Retry")] private Button retryButton;

        protected override IObservable<ILevelConfiguration<TLevelConfigData>> Describe()
        {
            // A second click within one second of an accepted click is dropped. Clicks before any
            // completion emit nothing, because WithLatestFrom has no value to pair them with.
            return retryButton
                .OnClickAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .WithLatestFrom<Unit, EndGameResult<TLevelConfigData, TLevelResultData>,
                    ILevelConfiguration<TLevelConfigData>>(
                    gameCompletedStream, (_, result) => result.CompletedLevel);
        }
    }
}
