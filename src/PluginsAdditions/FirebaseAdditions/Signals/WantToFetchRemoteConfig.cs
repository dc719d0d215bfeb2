/*
 * Fieldless struct; only its type carries meaning as a signal.
 */
namespace PluginsAdditions.FirebaseAdditions.Signals
{
    public struct WantToFetchRemoteConfig
    {
    }
}
