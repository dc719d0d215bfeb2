/*
 * Installs configuration for a given level data type: a JSON game configuration stream, the
 * configuration controller, a remote config ready stream and the Firebase configuration service,
 * all created at container startup.
 */
using Configuration.Controllers;
using Configuration.Services;
using Configuration.Streams;
using Common.Zenject;
using Zenject;

namespace Configuration {

    public class ConfigurationInstaller<TLevelConfigData> : Installer<ConfigurationInstaller<TLevelConfigData>>{
        public override void InstallBindings()
        {
            Container.BindStream<GameConfigurationFromJsonStream<TLevelConfigData>>();
            Container.BindController<ConfigurationController>();
            Container.BindController<FirebaseRemoteConfigReadyStream>();
            Container.BindService<FirebaseConfigurationService>();
        }
    }
}
