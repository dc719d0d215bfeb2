/*
 * Empty struct; only its type carries meaning, as a signal payload.
 */
namespace PluginsAdditions.AdinCubeAdditions.Signals
{
    public struct AdinCubeInitializedInfo
    {
    }
}
