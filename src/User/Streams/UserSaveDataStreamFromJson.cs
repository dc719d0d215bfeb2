/*
 * Provides the user's save data as a stream that emits a single value and never completes. When
 * Describe runs, the save file is read through IIoService if it exists and is deserialized from
 * JSON. A missing file, data that fails the format check, or a deserialization exception each fall
 * back to a fresh default save, with a logged warning or error.
 */
using Common.IO;
using Newtonsoft.Json;
using UniRx;
using User.Models;
using Zenject;
using Common.Reactive;
using System;

namespace User.Streams
{
    public class UserSaveDataStreamFromJson<TLevelSaveData> : AbstractReplayLastStream<UserSaveData<TLevelSaveData>>, IUserSaveDataStream<TLevelSaveData>
    {
        [Inject]
        private IIoService ioService;

        protected override IObservable<UserSaveData<TLevelSaveData>> Describe() {
            // StartWith takes an already computed value, so the file is loaded once when Describe
            // runs, not on each subscription. Never keeps the stream open after that single value.
            return Observable.Never<UserSaveData<TLevelSaveData>>().StartWith(CreateOrLoadUserSaveData());
        }

        private UserSaveData<TLevelSaveData> CreateOrLoadUserSaveData() {
            var path = ConfigPaths.UserSaveDataPath();

            return ioService.FileExists(path)
                ? LoadSaveData(ioService.ReadFile(path))
                : GetDefaultUserSaveData();
        }

        private static UserSaveData<TLevelSaveData> LoadSaveData(string jsonData) {
            // The try covers only deserialization and the format check; the file itself is read
            // earlier, in CreateOrLoadUserSaveData.
            try {
                var data = JsonConvert.DeserializeObject<UserSaveData<TLevelSaveData>>(jsonData);
                return FormatIsValid(data) ? data : GetDefaultUserSaveData();
            }
            catch (Exception e) {
                UnityEngine.Debug.LogErrorFormat("User save is corrupted and got exception : {0}", e.Message);
                return GetDefaultUserSaveData();
            }
        }

        private static UserSaveData<TLevelSaveData> GetDefaultUserSaveData() {
            UnityEngine.Debug.LogWarning("Creating new save data!");
            return UserSaveData<TLevelSaveData>.CreateDefault();
        }
        
        /// <summary>
        /// Data is valid only when both the object and its LevelSaveData collection are non-null.
        /// For example, the JSON text null deserializes to null data and is rejected.
        /// </summary>
        private static bool FormatIsValid(UserSaveData<TLevelSaveData> data) => data != null && data.LevelSaveData != null;
    }
}
