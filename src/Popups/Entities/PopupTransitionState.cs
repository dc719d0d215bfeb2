/*
 * Popup animation phases, numbered from 1, for both the opening and the closing direction.
 */
namespace Popups.Entities
{
    public enum PopupTransitionState
    {
        Opening = 1,
        Closing = 2,
        Opened = 3,
        Closed = 4
    }
}
