/*
 * Show request holding the buttons to display, the popup kind and a custom payload, all copied
 * into the Opening state by PopupController.
 */
namespace Popups.Entities
{
    public struct WantToShowPopup<T>
    {
        public readonly PopupButton PopupButtons;
        public readonly PopupType PopupType;
        public readonly T CustomInfo;

        public WantToShowPopup(T customInfo, PopupButton popupButtons, PopupType popupType)
        {
            CustomInfo = customInfo;
            PopupButtons = popupButtons;
            PopupType = popupType;
        }
    }
}
