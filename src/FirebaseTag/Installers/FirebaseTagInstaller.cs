/*
 * Binds the Firebase tag controllers: the user properties (which also answer the Firebase step of
 * the plugin initialization order), the game started and ended events and the three advertisement
 * events.
 */
using Common.Zenject;
using FirebaseTag.Controllers;
using Zenject;

namespace FirebaseTag.Installers
{
    public class FirebaseTagInstaller<TLevelConfigData, TLevelResultData, TLevelSaveData, TAdSource> :
        Installer<FirebaseTagInstaller<TLevelConfigData, TLevelResultData, TLevelSaveData, TAdSource>>
    {
        public override void InstallBindings()
        {
            Container.BindController<CustomUserPropertyController<TLevelConfigData>>();
            Container.BindController<GameStartedTagController<TLevelConfigData, TLevelSaveData>>();
            Container.BindController<GameEndedTagController<TLevelConfigData, TLevelResultData>>();
            Container.BindController<AdvertisementDisplayTagController<TAdSource>>();
            Container.BindController<AdvertisementDisplayEndedTagController<TAdSource>>();
            Container.BindController<AdvertisementDisplayFailedTagController<TAdSource>>();
        }
    }
}
