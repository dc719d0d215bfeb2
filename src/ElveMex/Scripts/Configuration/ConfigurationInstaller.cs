/*
 * Registers AdConfigurationController with the Zenject container through the BindController
 * extension whenever this installer runs.
 */
using Common.Zenject;
using ElveMex.Scripts.Configuration.Controllers;
using Zenject;

namespace ElveMex.Scripts.Configuration
{
    public class ConfigurationInstaller : Installer<ConfigurationInstaller>
    {
        public override void InstallBindings()
        {
            Container.BindController<AdConfigurationController>();
        }
    }
}
