/*
 * Turns the splash, level menu and in-game canvases and cameras on or off to match each game state
 * pushed by the current game state stream. Each screen's canvas and camera are on for its enter,
 * ready and exit states; the end-game states keep the in-game pair on. Any other state, such as
 * Loading, turns all three pairs off.
 */
using Transitions.Models;
using Transitions.Streams;
using Common.Zenject;
using UniRx;
using UnityEngine;
using Zenject;

namespace Transitions.Controllers
{
    public class ButtonCanvasController : AbstractController
    {
        [Inject(Id = "InGame/Header")] private CanvasGroup headerCanvasGroup;
        [Inject(Id = "InGame/Game")] private CanvasGroup inGameCanvasGroup;
        [Inject(Id = "InGame/EndGame")] private CanvasGroup endGameCanvasGroup;
        [Inject(Id = "SplashCanvas")] private Canvas splashCanvas;
        [Inject(Id = "LevelMenuCanvas")] private Canvas levelMenuCanvas;
        [Inject(Id = "InGameCanvas")] private Canvas inGameCanvas;
        [Inject(Id = "SplashCamera")] private Camera splashCamera;
        [Inject(Id = "GameCamera")] private Camera inGameCamera;
        [Inject(Id = "LevelMenuCamera")] private Camera levelMenuCamera;
        [Inject] private ICurrentGameStateStream currentGameStateStream;

        protected override void InitializeController()
        {
            // Do with an empty Subscribe runs SetVisibility for every game state the stream emits.
            currentGameStateStream.Do(gameState => { SetVisibility(gameState); }).Subscribe().AddTo(Disposable);
        }

        /// <summary>
        /// At most one canvas and camera pair is on for any state; for example EndGameReady keeps
        /// the in-game pair on and turns off the splash and level menu pairs.
        /// </summary>
        private void SetVisibility(GameState gameState)
        {
            // Each canvas and its camera use the same condition, so they always switch together.
            splashCanvas.enabled = (gameState == GameState.SplashEnter || gameState == GameState.SplashReady ||
                                    gameState == GameState.SplashExit);
            splashCamera.enabled = (gameState == GameState.SplashEnter || gameState == GameState.SplashReady ||
                                    gameState == GameState.SplashExit);
            levelMenuCanvas.enabled = (gameState == GameState.LevelMenuEnter || gameState == GameState.LevelMenuReady ||
                                       gameState == GameState.LevelMenuExit);
            levelMenuCamera.enabled = (gameState == GameState.LevelMenuEnter || gameState == GameState.LevelMenuReady ||
                                       gameState == GameState.LevelMenuExit);
            inGameCanvas.enabled = (gameState == GameState.InGameEnter || gameState == GameState.InGameReady ||
                                    gameState == GameState.InGameExit || gameState == GameState.EndGameEnter ||
                                    gameState == GameState.EndGameReady || gameState == GameState.EndGameExit);
            inGameCamera.enabled = (gameState == GameState.InGameEnter || gameState == GameState.InGameReady ||
                                    gameState == GameState.InGameExit || gameState == GameState.EndGameEnter ||
                                    gameState == GameState.EndGameReady || gameState == GameState.EndGameExit);
        }
    }
}
