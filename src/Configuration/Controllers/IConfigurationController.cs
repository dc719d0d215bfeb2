/*
 * Publishes the active configuration service as a reactive property, so consumers see it when it
 * is replaced.
 */
using Configuration.Services;
using UniRx;

namespace Configuration.Controllers
{
    public interface IConfigurationController
    {
        IReactiveProperty<IConfigurationService> ConfigurationService { get; }
    }
}
