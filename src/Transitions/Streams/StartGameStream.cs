/*
 * Builds the data needed to start a level from any of four requests: play, retry the last
 * completed level, play the next level, or a level chosen from the menu. Each request supplies a
 * level configuration, which is joined with the latest user save data to attach that level's saved
 * progress.
 */
using Common.Collections;
using Common.Reactive;
using Configuration.Models;
using ElveMex.Scripts.Levels.Contracts;
using PELNOVAN.GeneratedEventDispatcher.ShowHideAC;
using Transitions.Models;
using UniRx;
using Zenject;

namespace Transitions.Streams
{
    public class StartGameStream<TLevelConfigData, TLevelSaveData> :
        AbstractHotStream<StartGameData<TLevelConfigData, TLevelSaveData>>, IStartGameStream<TLevelConfigData, TLevelSaveData>
    {
        [Inject(Id = "InGameAnimationRoot")] private ShowHideACDispatcher inGameAnimationRoot;
        [Inject] private IWantToPlayGameStream<TLevelConfigData> wantToPlayGameStream;
        [Inject] private IWantToRetryLastCompletedLevelStream<TLevelConfigData> wantToRetryLastCompletedLevelStream;
        [Inject] private IWantToPlayNextLevelStream<TLevelConfigData> wantToPlayNextLevelStream;
        [Inject] private User.Streams.ILastUserSaveDataStream<TLevelSaveData> lastUserSaveDataStream;
        [Inject] private ISelectedLevelFromMenuStream<TLevelConfigData, TLevelSaveData> selectedLevelFromMenuStream;

        protected override IObservable<StartGameData<TLevelConfigData, TLevelSaveData>> Describe()
        {
            return Observable.Merge(
                    wantToPlayGameStream,
                    wantToRetryLastCompletedLevelStream,
                    wantToPlayNextLevelStream,
                    selectedLevelFromMenuStream
                        .Select(startGame => startGame.LevelConfiguration))
                .WithLatestFrom(lastUserSaveDataStream, 
                    (configuration, data) => GetStartGameData(configuration, data));
        }

        private StartGameData<TLevelConfigData, TLevelSaveData> GetStartGameData(ILevelConfiguration<TLevelConfigData> level, User.Models.UserSaveData<TLevelSaveData> data)
        {
            return new StartGameData<TLevelConfigData, TLevelSaveData>(
                level,
                data.LevelSaveData.GetOptionalValue(level.Id));
        }
    }
}
