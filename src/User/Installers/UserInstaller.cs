/*
 * Binds the user progression streams, the controller that writes save data and the
 * account-and-preferences controller, typed by the given level config, result and save data.
 */
using Common.Zenject;
using User.Controllers;
using User.Streams;
using Zenject;

namespace User.Installers
{
    /// <summary>
    /// User installer.
    /// Use to install all injections related to user progression and preferences.
    /// </summary>
    public class UserInstaller<TLevelConfigData, TLevelResultData, TLevelSaveData> : Installer<UserInstaller<TLevelConfigData, TLevelResultData, TLevelSaveData>>
    {
        public override void InstallBindings()
        {
            Container.BindStream<UserLastCompletedLevelStream<TLevelConfigData, TLevelSaveData>>();
            Container.BindStream<LastUserSaveDataStream<TLevelSaveData>>();
            Container.BindStream<UserSaveDataStreamFromJson<TLevelSaveData>>();
            // Only the to-save stream is generic over all three level types. The save-data
            // controller below is typed by save data alone.
            Container.BindStream<UserSaveDataToSaveStream<TLevelConfigData, TLevelResultData, TLevelSaveData>>();
            Container.BindStream<UserCurrentLevelStream<TLevelConfigData>>();

            Container.BindController<UserSaveDataController<TLevelSaveData>>();

            // The preferences controller is not generic, so it is bound the same way whatever the
            // level types are.
            Container.BindController<UserAccountAndPreferencesController>();
        }
    }
}
