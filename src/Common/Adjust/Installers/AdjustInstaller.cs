/*
 * Binds the configuration stream and the start and ad-ID controllers everywhere, and binds the
 * pause, uid and empty event controllers only outside the editor.
 */
using Common.Adjust.Controllers;
using Common.Adjust.Streams;
using Common.Zenject;
using UnityEngine;

namespace Common.Adjust.Installers
{
    public class AdjustInstaller : global::Zenject.Installer<AdjustInstaller>
    {
        public override void InstallBindings()
        {
            Container.BindStream<AdjustConfigurationStream>();
            Container.BindController<AdjustInitializationController>();
            Container.BindController<AdjustAdIdController>();
            
            // In the editor, pause and uid forwarding stay unbound, and the ad ID controller
            // reports "editor" instead of polling.
            if (!Application.isEditor)
            {
                Container.BindController<AdjustApplicationPauseController>();
                Container.BindController<AdjustUidController>();
                Container.BindController<AdjustEventController>();
            }
        }
    }
}
