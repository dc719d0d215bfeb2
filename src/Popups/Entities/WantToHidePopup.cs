/*
 * A hide request that gives the reason the popup closes and the popup kind it targets, with
 * ready-made instances pairing each reason with Text, Content or Any.
 */
namespace Popups.Entities
{
    public struct WantToHidePopup
    {
        public readonly PopupClosingReason Reason;
        public readonly PopupType PopupType;

        public WantToHidePopup(PopupClosingReason reason, PopupType popupType)
        {
            Reason = reason;
            PopupType = popupType;
        }

        public static WantToHidePopup AcceptText =
            new WantToHidePopup(PopupClosingReason.Accept, PopupType.Text);

        public static WantToHidePopup CloseText =
            new WantToHidePopup(PopupClosingReason.Close, PopupType.Text);

        public static WantToHidePopup DeclineText =
            new WantToHidePopup(PopupClosingReason.Decline, PopupType.Text);

        /// <summary>
        /// PopupController also uses NotClosedByUser as the reason after a popup finishes closing,
        /// so this reason is not limited to explicit hide requests.
        /// </summary>
        public static WantToHidePopup NotClosedByUserText =
            new WantToHidePopup(PopupClosingReason.NotClosedByUser, PopupType.Text);

        public static WantToHidePopup AcceptContent =
            new WantToHidePopup(PopupClosingReason.Accept, PopupType.Content);

        public static WantToHidePopup CloseContent =
            new WantToHidePopup(PopupClosingReason.Close, PopupType.Content);

        public static WantToHidePopup DeclineContent =
            new WantToHidePopup(PopupClosingReason.Decline, PopupType.Content);

        public static WantToHidePopup NotClosedByUserContent =
            new WantToHidePopup(PopupClosingReason.NotClosedByUser, PopupType.Content);

        /// <summary>
        /// The Any variants are not tied to one popup kind; NotClosedByUserAny is the request
        /// PopupController builds for itself when the game enters an exit state.
        /// </summary>
        public static WantToHidePopup CloseAny =
            new WantToHidePopup(PopupClosingReason.Close, PopupType.Any);

        public static WantToHidePopup NotClosedByUserAny =
            new WantToHidePopup(PopupClosingReason.NotClosedByUser, PopupType.Any);
    }
}
