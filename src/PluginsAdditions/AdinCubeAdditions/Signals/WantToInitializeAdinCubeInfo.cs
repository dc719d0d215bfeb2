/*
 * Fieldless struct whose type alone identifies the signal it carries.
 */
namespace PluginsAdditions.AdinCubeAdditions.Signals
{
    public struct WantToInitializeAdinCubeInfo
    {
    }
}
