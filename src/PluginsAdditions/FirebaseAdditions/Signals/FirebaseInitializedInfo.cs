/*
 * Empty struct whose type is its only content, as a payload.
 */
namespace PluginsAdditions.FirebaseAdditions.Signals
{
    public struct FirebaseInitializedInfo
    {
    }
}
