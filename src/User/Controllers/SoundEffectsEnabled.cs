/*
 * Immutable typed wrapper for the sound-effects on/off preference.
 */
namespace User.Controllers
{
    public struct SoundEffectsEnabled
    {
        public readonly bool Enabled;

        public SoundEffectsEnabled(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
