/*
 * Registers the six vibration controllers with the Zenject container through the BindController
 * extension. Each controller links one injected vibration stream to one NiceVibrations haptic
 * type.
 */
using Common.Vibrations.Controllers;
using Common.Zenject;
using Zenject;

namespace Common.Vibrations.Installers
{
    public class VibrationInstaller : Installer<VibrationInstaller>
    {
        public override void InstallBindings()
        {
            Container.BindController<SimpleMediumVibrationController>();
            Container.BindController<SimpleHeavyVibrationController>();
            Container.BindController<SimpleLightVibrationController>();
            Container.BindController<HapticSelectionVibrationController>();
            Container.BindController<HapticSuccessVibrationController>();
            Container.BindController<HapticWarningVibrationController>();
        }
    }
}
