/*
 * Merges clicks on the button bound as "Pause/BackToMenu" with previous-state requests that arrive
 * while the game state is InGameReady or EndGameReady; requests in any other state are dropped.
 */
using Common.Reactive;
using Popups.Controllers;
using Transitions.Models;
using UniRx;
using UnityEngine.UI;
using Zenject;

namespace Transitions.Streams
{
    public class InGameToLevelMenuStream : AbstractHotStream<Unit>, IInGameToLevelMenuStream
    {
        [Inject(Id = "Pause/BackToMenu")] private Button backToMenuButton;
        [Inject] private ICurrentGameStateProperty currentGameStateProperty;
        [Inject] private IWantPreviousStateStream wantPreviousStateStream;

        protected override IObservable<Unit> Describe()
        {
            // The state is read as each request arrives, not once at subscription.
            return Observable.Merge(
                wantPreviousStateStream
                    .Where(_ => currentGameStateProperty.CurrentGameState.Value == GameState.InGameReady ||
                                currentGameStateProperty.CurrentGameState.Value == GameState.EndGameReady),
                backToMenuButton.OnClickAsObservable());
        }
    }
}
