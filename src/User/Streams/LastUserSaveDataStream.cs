/*
 * Combines loaded user save data and each newly produced save into one stream of the user's latest
 * save data.
 */
using Common.Reactive;
using User.Models;
using UniRx;
using Zenject;

namespace User.Streams
{
    public class LastUserSaveDataStream<TLevelSaveData> : AbstractReplayLastStream<UserSaveData<TLevelSaveData>> , ILastUserSaveDataStream<TLevelSaveData>
    {
        [Inject] private IUserSaveDataStream<TLevelSaveData> userSaveDataStream;
        [Inject] private IUserSaveDataToSaveStream<TLevelSaveData> userSaveDataToSaveStream;

        protected override IObservable<UserSaveData<TLevelSaveData>> Describe()
        {
            // Merge forwards values from both sources in the order they arrive, so the most recent
            // emission from either one is the latest save data.
            return Observable.Merge(userSaveDataStream, userSaveDataToSaveStream);
        }
    }
}
