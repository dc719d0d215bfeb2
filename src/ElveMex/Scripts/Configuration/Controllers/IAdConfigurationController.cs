/*
 * Reports whether banner ads are enabled by configuration.
 */
namespace ElveMex.Scripts.Configuration.Controllers
{
    public interface IAdConfigurationController
    {
        bool BannerEnabled { get; }
    }
}
