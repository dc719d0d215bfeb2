/*
 * Fieldless struct; its type alone identifies the signal it carries.
 */
namespace PluginsAdditions.AdjustAdditions.Signals
{
    public struct WantToInitializeAdjustInfo
    {
    }
}
