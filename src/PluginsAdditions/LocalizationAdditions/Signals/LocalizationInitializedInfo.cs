/*
 * Fieldless value LocalizationManager emits once its file has loaded or failed.
 */
namespace PluginsAdditions.LocalizationAdditions.Signals
{
    public struct LocalizationInitializedInfo
    {
    }
}
