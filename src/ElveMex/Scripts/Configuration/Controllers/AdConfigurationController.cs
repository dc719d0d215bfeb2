/*
 * Reports whether banner ads are enabled by reading the boolean key ad_banner_enabled from the
 * injected configuration service on every access.
 */
using Configuration.Controllers;

namespace ElveMex.Scripts.Configuration.Controllers
{
    public class AdConfigurationController : IAdConfigurationController
    {
        [Zenject.Inject] private IConfigurationController configurationController;
        
        public bool BannerEnabled => configurationController.ConfigurationService.Value.GetBoolValue("ad_banner_enabled");
    }
}
