/*
 * Shows a hint when a hint request arrives and clears it when the player backs out of the game,
 * goes to the level menu or moves to the next level. Each request is paired with the latest
 * current level through WithLatestFrom, so requests made before any level has been emitted are
 * dropped.
 */
using Common.Zenject;
using Configuration.Streams;
using ElveMex.Scripts.Game.Components;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Game.Stream;
using Transitions.Streams;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Game.Controller
{
    public class GameHintController : AbstractController
    {
        [Inject] private IWantToShowHintStream wantToShowHintStream;
        [Inject] private ICurrentPlayingLevelStream<LevelConfigData> currentPlayingLevelStream;
        [Inject] private IGameConfigurationProperty<LevelConfigData> gameConfiguration;
        [Inject] private IWantToPlayNextLevelStream<LevelConfigData> wantToPlayNextLevelStream;
        [Inject] private IInGameToLevelMenuStream inGameToLevelMenuStream;
        [Inject] private IWantBackFromInGameStream wantBackFromInGameStream;
        
        [Inject(Id = "HintRoot")] private HintScript hintScript;
        [Inject(Id = "ShapeFiller")] private ShapeFillerScript shapeFillerScript;

        protected override void InitializeController()
        {
            wantToShowHintStream
                .WithLatestFrom(currentPlayingLevelStream, (_, level) => level)
                .Do(DisplayHint)
                .Subscribe()
                .AddTo(Disposable);
            // All three exits call the same ResetHint, so the hint state is cleared however the
            // level is left.
            wantBackFromInGameStream.Subscribe(_ => ResetHint()).AddTo(Disposable);
            inGameToLevelMenuStream.Subscribe(_ => ResetHint()).AddTo(Disposable);
            wantToPlayNextLevelStream.Subscribe(_ => ResetHint()).AddTo(Disposable);
        }

        /// <summary>
        /// The hint always shows the 50 percent mark, read from PercentPositions at index 50, so
        /// that array needs at least 51 entries. The shape filler is then told which level id the
        /// hint belongs to.
        /// </summary>
        private void DisplayHint(global::Configuration.Models.ILevelConfiguration<LevelConfigData> level)
        {
            hintScript.DisplayPercent(50, level.LevelConfigData.PercentPositions[50]);
            shapeFillerScript.SetHintEnabled(level.Id);
        }

        private void ResetHint()
        {
            shapeFillerScript.ResetHint();
        }
    }
}
