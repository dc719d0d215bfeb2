/*
 * Fieldless struct; its type alone identifies it wherever it is used.
 */
namespace Popups.Entities
{
    public struct ExitApplicationPopup
    {
    }
}
