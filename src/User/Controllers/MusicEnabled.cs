/*
 * Immutable typed wrapper for the music on/off preference.
 */
namespace User.Controllers
{
    public struct MusicEnabled
    {
        public readonly bool Enabled;

        public MusicEnabled(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
