/*
 * Writes every user save-data value emitted by the save stream to the user save file as JSON,
 * through the injected IO service.
 */
using Common.IO;
using Common.Zenject;
using Newtonsoft.Json;
using UniRx;
using User.Models;
using User.Streams;
using Zenject;

namespace User.Controllers
{
    public class UserSaveDataController<TLevelSaveData> : AbstractController
    {
        [Inject] private IUserSaveDataToSaveStream<TLevelSaveData> userSaveDataToSaveStream;
        [Inject] private IIoService ioService;

        protected override void InitializeController()
        {
            // Do performs the write and the empty Subscribe starts the chain. It stays subscribed
            // until Disposable is disposed.
            userSaveDataToSaveStream.Do(saveData =>
            {
                SaveFile(saveData);
            }).Subscribe().AddTo(Disposable);
        }
        
        private void SaveFile(UserSaveData<TLevelSaveData> saveData)
        {
            // Serializes the whole save object with Json.NET's default settings to the path given
            // by ConfigPaths.
            ioService.WriteDataToFile(JsonConvert.SerializeObject(saveData), ConfigPaths.UserSaveDataPath());
        }
    }
}
