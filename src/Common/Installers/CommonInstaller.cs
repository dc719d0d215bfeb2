/*
 * Registers IoService and the WWW-based ObservableWwwService with the Zenject container through
 * the BindService extension.
 */
using Common.IO;
using Common.Web;
using Common.Zenject;
using Zenject;

namespace Common.Installers
{
    public class CommonInstaller : Installer<CommonInstaller>
    {
        public override void InstallBindings()
        {
            Container.BindService<IoService>();
            Container.BindService<ObservableWwwService>();
        }
    }
}
