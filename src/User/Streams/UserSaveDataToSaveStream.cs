/*
 * Produces updated user save data each time a game completes. Each completed-game result is paired
 * with the latest save data through WithLatestFrom and converted to level save data by
 * ISaveService. The result is then merged into the existing save object, which is modified in
 * place and emitted. The merge decides whether the level's stored entry is replaced and whether
 * LastCompletedLevelId moves to the completed level.
 */
using System;
using Common.Collections;
using Common.Reactive;
using Transitions.Models;
using Transitions.Services;
using Transitions.Streams;
using UniRx;
using User.Models;
using Zenject;

namespace User.Streams
{
    public class UserSaveDataToSaveStream<TLevelConfigData, TLevelResultData, TLevelSaveData>
        : AbstractHotStream<UserSaveData<TLevelSaveData>>, IUserSaveDataToSaveStream<TLevelSaveData> {
        [Inject]
        private ISaveService<TLevelResultData, TLevelSaveData> saveService;

        [Inject]
        private IUserSaveDataStream<TLevelSaveData> userSaveDataStream;
        
        [Inject]
        private IGameCompletedStream<TLevelConfigData, TLevelResultData> gameCompletedStream;
        
        /// <summary>
        /// WithLatestFrom emits only when a game completes; results that arrive before the
        /// save-data stream has produced a value are dropped.
        /// </summary>
        protected override IObservable<UserSaveData<TLevelSaveData>> Describe()
            => gameCompletedStream.WithLatestFrom(userSaveDataStream, GetUserSaveData);

        private UserSaveData<TLevelSaveData> GetUserSaveData(EndGameResult<TLevelConfigData, TLevelResultData> endGame, UserSaveData<TLevelSaveData> data)
        {
            var newSaveData = saveService.ConvertToSaveData(endGame.ResultData);
            
            // For an existing entry, the stored status and data change only when ReplaceSaveData
            // approves. LastCompletedLevelId advances on a first win either way. For example, a
            // level stored as Lose and won with rejected data keeps Lose but still becomes
            // LastCompletedLevelId.
            data.LevelSaveData.GetOptionalValue(endGame.CompletedLevel.Id)
                .IfPresentOrElse(oldSave => {
                        if (saveService.ReplaceSaveData(oldSave.SaveData, newSaveData))
                        {
                            data.LevelSaveData[endGame.CompletedLevel.Id] = new LevelSaveData<TLevelSaveData>(endGame.UserLevelStatus, newSaveData);
                        }

                        // Only a change from a non-winning to a winning status moves the pointer,
                        // so replaying a level already won never moves LastCompletedLevelId back
                        // to it.
                        if (!EndGameStatusHelper.IsWinningStatus(oldSave.LevelStatus) && EndGameStatusHelper.IsWinningStatus(endGame.UserLevelStatus))
                        {
                            data.LastCompletedLevelId = endGame.CompletedLevel.Id; 
                        }
                    }, 
                    () => {
                        // On the first play of a level, LastCompletedLevelId moves only on a win,
                        // but the entry is stored for any status, including Lose.
                        if (EndGameStatusHelper.IsWinningStatus(endGame.UserLevelStatus))
                        {
                            data.LastCompletedLevelId = endGame.CompletedLevel.Id;
                        }
                        
                        data.LevelSaveData[endGame.CompletedLevel.Id] = new LevelSaveData<TLevelSaveData>(endGame.UserLevelStatus, newSaveData);
                    });
            
            // Returns the same instance it received from the save-data stream, now mutated.
            return data;
        }
    }
}
