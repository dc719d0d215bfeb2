/*
 * Empty struct used only for its type, as a signal payload.
 */
namespace PluginsAdditions.AdjustAdditions.Signals
{
    public struct AdjustInitializedInfo
    {
    }
}
