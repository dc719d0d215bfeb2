/*
 * Fieldless struct; its type alone identifies the signal it carries.
 */
namespace User.Models
{
    public struct WantToToggleMusic
    {
    }
}
