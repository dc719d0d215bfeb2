/*
 * Works out the app's current GameState from navigation trigger streams and animator state-entry
 * events, and exposes it as a reactive property and an observable. Each trigger emits an exit or
 * enter state at once, then waits for the old screen's animator to reach hidden and the new
 * screen's to reach shown, emitting the next enter and ready states. All sequences are merged,
 * consecutive repeats are dropped, and the result is written into a property that starts at
 * Loading.
 */
using ElveMex.Scripts.Levels.Contracts;
using Common.Zenject;
using PELNOVAN.GeneratedEventDispatcher.GameAnimator;
using PELNOVAN.GeneratedEventDispatcher.ShowHideAC;
using Loading.Streams;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;
using Configuration.Models;

namespace Transitions.Controllers
{
    public class CurrentGameStateController<TLevelConfigData, TLevelResultData, TLevelSaveData> :
        AbstractController, ICurrentGameStateStream, ICurrentGameStateProperty
    {
        [Inject] private ILoadingCompletedStream loadingCompletedStream;
        [Inject(Id = "SplashAnimationRoot")] private ShowHideACDispatcher splashAnimationRoot;

        [Inject(Id = "InGameAnimationRoot")]
        private ShowHideACDispatcher inGameAnimationRoot;

        [Inject(Id = "LevelMenuAnimationRoot")]
        private ShowHideACDispatcher levelMenuAnimationRoot;

        [Inject(Id = "GameAnimator")] private GameAnimatorDispatcher gameAnimatorRoot;
        [Inject] private IGameCompletedStream<TLevelConfigData, TLevelResultData> gameCompletedStream;
        [Inject] private IWantToDisplayMenuStream wantToDisplayMenuStream;
        [Inject] private IInGameToLevelMenuStream inGameToLevelMenuStream;
        [Inject] private IWantToPlayGameStream<TLevelConfigData> wantToPlayGameStream;
        [Inject] private ISelectedLevelFromMenuStream<TLevelConfigData, TLevelSaveData> selectedLevelFromMenuStream;
        [Inject] private IWantBackFromInGameStream wantBackFromInGameStream;
        [Inject] private IWantBackFromLevelMenuStream wantBackFromLevelMenuStream;

        /// <summary>
        /// Stays Loading until the loading-completed stream fires and the splash sequence begins.
        /// </summary>
        private readonly IReactiveProperty<GameState> currentGameState =
            new ReactiveProperty<GameState>(GameState.Loading);

        /// <summary>
        /// For the play trigger: SplashExit at once, InGameEnter when the splash root enters
        /// hidden, InGameReady when the in-game root enters shown; First takes one event of each,
        /// and Switch drops pending steps if the same trigger fires again.
        /// </summary>
        private static IObservable<GameState> GetExitAndEnterAnimationStates<T>(IObservable<T> triggerStream,
            GameState triggerState, ShowHideACDispatcher exitDispatcher, GameState exitState,
            ShowHideACDispatcher enterDispatcher, GameState enterState)
        {
            // The two inner events are merged, not chained, so their states are emitted in
            // whatever order the animators reach them.
            return triggerStream
                .Select(_ => exitDispatcher.BaseLayerHiddenEnterSubject
                    .Select(__ => exitState)
                    .First()
                    .Merge(enterDispatcher.BaseLayerShownEnterSubject
                        .Select(__ => enterState)
                        .First())
                    .StartWith(triggerState))
                .Switch();
        }

        /// <summary>
        /// Same pattern without an exit step: the trigger state at once, then the enter state on
        /// the first shown event of the dispatcher.
        /// </summary>
        private static IObservable<GameState> GetEnterAnimationStates<T>(IObservable<T> triggerStream,
            GameState triggerState, ShowHideACDispatcher enterDispatcher, GameState enterState)
        {
            return triggerStream
                .Select(_ => enterDispatcher.BaseLayerShownEnterSubject
                    .Select(__ => enterState)
                    .First()
                    .StartWith(triggerState))
                .Switch();
        }

        public IReactiveProperty<GameState> CurrentGameState
        {
            get { return currentGameState; }
        }

        /// <summary>
        /// Forwards to the reactive property, so a new subscriber receives the current state first.
        /// </summary>
        public System.IDisposable Subscribe(IObserver<GameState> observer)
        {
            return currentGameState.Subscribe(observer);
        }

        protected override void InitializeController()
        {
            // Loading completion leads to the splash; the merged pairs below cover splash to game
            // or level menu, back to the splash, level menu to game, and game to level menu.
            GetEnterAnimationStates(loadingCompletedStream, GameState.SplashEnter, splashAnimationRoot,
                    GameState.SplashReady)
                .Merge(GetExitAndEnterAnimationStates(wantToPlayGameStream, GameState.SplashExit, splashAnimationRoot,
                    GameState.InGameEnter, inGameAnimationRoot, GameState.InGameReady))
                .Merge(GetExitAndEnterAnimationStates(wantToDisplayMenuStream, GameState.SplashExit,
                    splashAnimationRoot, GameState.LevelMenuEnter, levelMenuAnimationRoot, GameState.LevelMenuReady))
                .Merge(GetExitAndEnterAnimationStates(wantBackFromInGameStream, GameState.InGameExit,
                    inGameAnimationRoot, GameState.SplashEnter, splashAnimationRoot, GameState.SplashReady))
                .Merge(GetExitAndEnterAnimationStates(wantBackFromLevelMenuStream, GameState.LevelMenuExit,
                    levelMenuAnimationRoot, GameState.SplashEnter, splashAnimationRoot, GameState.SplashReady))
                .Merge(GetExitAndEnterAnimationStates(selectedLevelFromMenuStream, GameState.LevelMenuExit,
                    levelMenuAnimationRoot, GameState.InGameEnter, inGameAnimationRoot, GameState.InGameReady))
                .Merge(GetExitAndEnterAnimationStates(inGameToLevelMenuStream, GameState.InGameExit,
                    inGameAnimationRoot, GameState.LevelMenuEnter, levelMenuAnimationRoot, GameState.LevelMenuReady))
                .Merge(gameCompletedStream.Select(_ => gameAnimatorRoot.BaseLayerLoseShownEnterSubject
                    .Merge(gameAnimatorRoot.BaseLayerWin1StarShownEnterSubject)
                    .Merge(gameAnimatorRoot.BaseLayerWin2StarsShownEnterSubject)
                    .Merge(gameAnimatorRoot.BaseLayerWin3StarsShownEnterSubject)
                    .Merge(gameAnimatorRoot.BaseLayerWinPerfectShownEnterSubject)
                    .Select(__ => GameState.EndGameReady)
                    .First()
                    .Merge(gameAnimatorRoot.BaseLayerEndGameHiddenEnterSubject.Select(__ => GameState.InGameReady).First())
                    .StartWith(GameState.EndGameEnter)).Switch())
                .DistinctUntilChanged()
                .Subscribe(state => currentGameState.Value = state)
                .AddTo(Disposable);
        }
    }
}
