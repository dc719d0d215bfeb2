/*
 * Starts a level on the shape filler each time the start-game stream emits. It passes the start
 * data together with whether a rewarded video is ready at that moment.
 */
using Common.Zenject;
using ElveMex.Scripts.Game.Components;
using ElveMex.Scripts.Game.Models;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Game.Controller
{
    public class GameStartedController : AbstractController
    {
        [Inject] private IStartGameStream<LevelConfigData, float> startGameStream;
        [Inject(Id = "ShapeFiller")] private ShapeFillerScript shapeFillerScript;
        [Inject] private IIsRewardedVideoReadyController isRewardedVideoReadyController;

        protected override void InitializeController()
        {
            startGameStream
                .Do(LoadLevel)
                .Subscribe()
                .AddTo(Disposable);
        }

        private void LoadLevel(StartGameData<LevelConfigData, float> startGameData)
        {
            // The rewarded-video flag is read once, as a snapshot at level start. Later changes in
            // ad readiness are not passed on by this controller.
            shapeFillerScript.Initialize(startGameData, isRewardedVideoReadyController.IsRewardedVideoReady.Value);
        }
    }
}
