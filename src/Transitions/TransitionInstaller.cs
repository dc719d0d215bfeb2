/*
 * Registers in the Zenject container the streams and controllers that drive game state
 * transitions, typed by the given level config, result and save data. Streams go through
 * BindStream and controllers through BindController. The exit-application popup is wired last: its
 * controller, its show-request stream and its own PopupInstaller.
 */
using Common.Zenject;
using Popups.Controllers;
using Popups.Entities;
using Popups.Installers;
using Popups.Streams;
using Transitions.Controllers;
using Transitions.Streams;
using Zenject;

namespace Transitions
{
    /// <summary>
    /// TransitionInstaller.
    /// Use to install all injections related to Transitions.
    /// </summary>
    public class TransitionInstaller<TLevelConfigData, TLevelResultData, TLevelSaveData> : Installer<TransitionInstaller<TLevelConfigData, TLevelResultData, TLevelSaveData>>
    {
        public override void InstallBindings()
        {
            // Current-playing-level and start-game streams take the save data type, while
            // game-completed, retry and next-level take the result type. Each binding's type
            // arguments match the interfaces the injecting classes ask for.
            Container.BindStream<CurrentPlayingLevelStream<TLevelConfigData, TLevelSaveData>>();
            Container.BindStream<GameCompletedStream<TLevelConfigData, TLevelResultData>>();
            Container.BindStream<PauseGameStream>();
            Container.BindStream<WantToDisplayMenuStream>();
            Container.BindStream<WantToPlayGameStream<TLevelConfigData>>();
            // Retry and next-level both inject the game-completed stream with the same two type
            // arguments, so all three must be bound with matching TLevelConfigData and
            // TLevelResultData.
            Container.BindStream<WantToRetryLastCompletedLevelStream<TLevelConfigData, TLevelResultData>>();
            Container.BindStream<WantToPlayNextLevelStream<TLevelConfigData, TLevelResultData>>();
            Container.BindStream<StartGameStream<TLevelConfigData, TLevelSaveData>>();

            // These two types are registered through BindStream rather than BindController,
            // alongside the other streams.
            Container.BindStream<CurrentGameStateController<TLevelConfigData, TLevelResultData , TLevelSaveData>>();
            Container.BindStream<GameStateTransitionController>();
            Container.BindStream<ExitAppStream>();

            Container.BindStream<WantBackFromInGameStream>();
            Container.BindStream<GameStatusStream>();
            Container.BindStream<WantBackFromLevelMenuStream>();
            Container.BindStream<InGameToLevelMenuStream>();
            Container.BindStream<WantPreviousStateStream>();

            Container.BindController<ButtonCanvasController>();
            Container.BindController<GameStatusController>();
            Container.BindController<ExitApplicationController>();

            // Animation controllers for the splash, in-game and level-menu screens. Only the game
            // animation controller is generic over the level types.
            Container.BindController<SplashAnimationRootController>();
            Container.BindController<InGameAnimationRootController>();
            Container.BindController<LevelMenuAnimationRootController>();
            Container.BindController<GameAnimationController<TLevelConfigData, TLevelResultData>>();

            Container.BindController<ExitApplicationPopupController>();
            Container.BindStream<WantToShowExitApplicationPopupStream>();
            // The popup's own bindings are installed into this same container, next to its
            // controller and request stream.
            PopupInstaller<ExitApplicationPopup>.Install(Container);
        }
    }
}
