/*
 * Signals a wish to leave the level menu, either from the home button or from an Escape press.
 */
using System;
using Common.Reactive;
using Transitions.Models;
using UniRx;
using UnityEngine.UI;
using Zenject;

namespace Transitions.Streams
{
    public class WantBackFromLevelMenuStream : AbstractHotStream<Unit>, IWantBackFromLevelMenuStream
    {
        [Inject(Id = "LevelMenu/HomeButton")] private Button homeButton;
        [Inject] private ICurrentGameStateProperty currentGameStateProperty;
        [Inject] private IWantPreviousStateStream wantPreviousStateStream;

        protected override IObservable<Unit> Describe()
        {
            return Observable.Merge(
                    homeButton.OnClickAsObservable().ThrottleFirst(TimeSpan.FromSeconds(1)),
                    wantPreviousStateStream)
                .Where(_ => currentGameStateProperty.CurrentGameState.Value == GameState.LevelMenuReady);
        }
    }
}
