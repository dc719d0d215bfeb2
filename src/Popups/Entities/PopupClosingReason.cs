/*
 * Why a popup closed; the value zero means the user did not close it.
 */
namespace Popups.Entities
{
    public enum PopupClosingReason
    {
        NotClosedByUser = 0,
        Accept = 1,
        Decline = 2,
        Close = 3,
        Next = 4,
        Back = 5,
        AcceptError = 6,
        DeclineError = 7
    }
}
