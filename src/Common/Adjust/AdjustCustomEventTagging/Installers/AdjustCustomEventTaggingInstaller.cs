/*
 * A Zenject installer that binds the generic milestone-event controller with the same three type
 * arguments, which must match the injected stream types so those injections resolve.
 */
using Common.Zenject;
using Common.Adjust.AdjustCustomEventTagging.Controllers;

namespace Common.Adjust.AdjustCustomEventTagging.Installers
{
    public class AdjustCustomEventTaggingInstaller<TLevelConfigData, TLevelSaveData, TAdinCubeSourceType> : global::Zenject.Installer<AdjustCustomEventTaggingInstaller<TLevelConfigData, TLevelSaveData, TAdinCubeSourceType>>
    {
        public override void InstallBindings()
        {
            Container.BindController<AdjustCustomEventController<TLevelConfigData, TLevelSaveData, TAdinCubeSourceType>>();
        }
    }
}
