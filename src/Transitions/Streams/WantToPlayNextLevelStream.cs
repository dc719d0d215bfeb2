/*
 * Turns presses of the Next button into the level after the one just finished. Clicks are
 * throttled to the first in each second and paired with the latest game-completed result. The
 * NextLevel of that result's completed level is emitted.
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
    public class WantToPlayNextLevelStream<TLevelConfigData, TLevelResultData> : AbstractHotStream<ILevelConfiguration<TLevelConfigData>>,
        IWantToPlayNextLevelStream<TLevelConfigData>
    {
        [Inject] private IGameCompletedStream<TLevelConfigData, TLevelResultData> gameCompletedStream;
        [Inject(Id = "Next")] private Button nextButton;

        protected override IObservable<ILevelConfiguration<TLevelConfigData>> Describe()
        {
            // The explicit type arguments choose the WithLatestFrom overload for the
            // game-completed stream. Clicks before any game has completed emit nothing.
            return nextButton
                .OnClickAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .WithLatestFrom<Unit, EndGameResult<TLevelConfigData, TLevelResultData>,
                    ILevelConfiguration<TLevelConfigData>>(
                    gameCompletedStream, (_, result) => result.CompletedLevel.NextLevel);
        }
    }
}
