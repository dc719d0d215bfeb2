/*
 * Binds the localization manager: the texts for every ILocalizationManager injection and the
 * answer to the localization step of the plugin initialization order.
 */
using Common.Zenject;
using Localization.Managers;
using Zenject;

namespace TranslationPopin.Installers
{
    public class LocalizationInstaller : Installer<LocalizationInstaller>
    {
        public override void InstallBindings()
        {
            Container.BindController<LocalizationManager>();
        }
    }
}
