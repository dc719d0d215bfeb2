/*
 * Registers the six vibration streams with the container through BindStream, one call per type.
 * Each of these streams' Describe returns Observable.Never, so the bound streams emit no vibration
 * events.
 */
using Common.Zenject;
using Zenject;
using ElveMex.Scripts.Vibrations.Streams;

namespace ElveMex.Scripts.Vibrations.Installers
{
    public class VibrationInstaller : Installer<VibrationInstaller>
    {
        public override void InstallBindings()
        {
            Container.BindStream<SimpleMediumVibrationStream>();
            Container.BindStream<SimpleHeavyVibrationStream>();
            Container.BindStream<SimpleLightVibrationStream>();
            Container.BindStream<HapticSelectionVibrationStream>();
            Container.BindStream<HapticSuccessVibrationStream>();
            Container.BindStream<HapticWarningVibrationStream>();
        }
    }
}
