/*
 * Zenject installer that registers one PopupController for each custom info type T through the
 * shared controller binding.
 */
using Popups.Controllers;
using Common.Zenject;
using Zenject;

namespace Popups.Installers
{
    public class PopupInstaller<T> : Installer<PopupInstaller<T>>
    {
        public override void InstallBindings()
        {
            Container.BindController<PopupController<T>>();
        }
    }
}
