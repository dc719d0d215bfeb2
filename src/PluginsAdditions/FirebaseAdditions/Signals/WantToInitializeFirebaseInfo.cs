/*
 * Empty struct used only for its type, as a signal payload.
 */
namespace PluginsAdditions.FirebaseAdditions.Signals
{
    public struct WantToInitializeFirebaseInfo
    {
    }
}
