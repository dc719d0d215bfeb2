/*
 * Drives the game animator from three streams. A completed game plays the matching win or lose
 * set, a retry or next-level request hides the end-game set, and reaching InGameReady plays the
 * level set. Each subscription is added to Disposable, so all three end together with the
 * controller. The animator receiver is the only state they share, and each stream acts on it
 * without waiting for the others.
 */
using Common.Zenject;
using Transitions.Models;
using Transitions.Streams;
using PELNOVAN.GeneratedParameterManipulation.GameAnimator;
using UniRx;
using Zenject;

namespace Transitions.Controllers
{
    public class GameAnimationController<TLevelConfigData, TLevelResultData> : AbstractController
    {
        [Inject(Id = "GameAnimator")] private GameAnimatorReceiver gameAnimatorReceiver;
        [Inject] private IGameCompletedStream<TLevelConfigData, TLevelResultData> gameCompletedStream;
        [Inject] private IWantToRetryLastCompletedLevelStream<TLevelConfigData> wantToRetryLastCompletedLevelStream;
        [Inject] private IWantToPlayNextLevelStream<TLevelConfigData> wantToPlayNextLevelStream;
        [Inject] private ICurrentGameStateStream currentGameStateStream;

        protected override void InitializeController()
        {
            gameCompletedStream
                .Do(result => ShowEndGame(result))
                .Subscribe()
                .AddTo(Disposable);

            // Retry and next-level requests both lead to the same hide, so their payloads are
            // merged and ignored.
            Observable.Merge(wantToRetryLastCompletedLevelStream, wantToPlayNextLevelStream)
                .Do(_ => ShowRestartGame())
                .Subscribe()
                .AddTo(Disposable);

            currentGameStateStream
                .DistinctUntilChanged()
                .Do(state => ShowStartGame(state))
                .Subscribe()
                .AddTo(Disposable);
        }

        private void ShowEndGame(EndGameResult<TLevelConfigData, TLevelResultData> result)
        {
            // A status not listed below plays nothing, and each status plays exactly one set; for
            // example, WinPerfect plays only the perfect set, not the three-star set as well.
            switch (result.UserLevelStatus)
            {
                case UserLevelStatus.Win1Star:
                    gameAnimatorReceiver.PlayShowWin1StarSet();
                    break;
                case UserLevelStatus.Win2Stars:
                    gameAnimatorReceiver.PlayShowWin2StarsSet();
                    break;
                case UserLevelStatus.Win3Stars:
                    gameAnimatorReceiver.PlayShowWin3StarsSet();
                    break;
                case UserLevelStatus.WinPerfect:
                    gameAnimatorReceiver.PlayShowWinPerfectSet();
                    break;
                case UserLevelStatus.Lose:
                    gameAnimatorReceiver.PlayShowLoseSet();
                    break;
            }
        }

        private void ShowRestartGame()
        {
            gameAnimatorReceiver.PlayHideEndGameSet();
        }

        private void ShowStartGame(GameState state)
        {
            if (state == GameState.InGameReady)
                gameAnimatorReceiver.PlayShowLevelSet();
        }
    }
}
