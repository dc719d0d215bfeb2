/*
 * Empty struct used only for its type, as a signal payload.
 */
namespace User.Models
{
    public struct WantToToggleSoundEffects
    {
    }
}
