/*
 * Immutable typed wrapper for the vibration on/off preference.
 */
namespace User.Controllers
{
    public struct VibrationsEnabled
    {
        public readonly bool Enabled;

        public VibrationsEnabled(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
