/*
 * LocalizationManager acts only on the first of these, then loads its file.
 */
namespace PluginsAdditions.LocalizationAdditions.Signals
{
    public struct WantToInitializeLocalizationInfo
    {
    }
}
