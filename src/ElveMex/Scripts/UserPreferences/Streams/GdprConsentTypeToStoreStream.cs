/*
 * Turns consent popup results and privacy toggle values into one hot stream of
 * WantToChangeConsentType requests. The GDPR popup's state stream is mapped through GetConsentType
 * and passed through AsNonEmptyObservable before the merge. Each time the privacy policy popup
 * reaches Opened, Switch drops the previous toggle subscription and subscribes afresh to the
 * injected toggle's ToggleValue, mapping true to Yes and false to No. Toggle changes keep flowing
 * after that popup closes, until the next Opened replaces the subscription.
 */
using Ad.Entities;
using Common.Component;
using Common.Optional;
using Common.Reactive;
using Popups.Entities;
using UniRx;
using Zenject;
using ElveMex.Scripts.Popup.Models;
using User.Models;

namespace ElveMex.Scripts.UserPreferences.Streams
{
    public class GdprConsentTypeToStoreStream : AbstractHotStream<WantToChangeConsentType>
    {
        [Inject]
        private IObservable<PopupState<GdprContentPopup>> gdprPopupStateStream;

        [Inject]
        private IObservable<PopupState<PrivacyPolicyPopup>> privacyPopupStateStream;
        
        [Inject(Id = "PrivacyPolicy/PrivacyToggle")]
        private ToggleButtonScript toggleButton;

        protected override IObservable<WantToChangeConsentType> Describe()
        {
            return Observable.Merge(
                gdprPopupStateStream.Select(GetConsentType).AsNonEmptyObservable(),
                privacyPopupStateStream
                    .Where(state => state.TransitionState == PopupTransitionState.Opened)
                    .Select(_ => toggleButton.ToggleValue
                        .Select((enabled) => 
                            enabled ? new WantToChangeConsentType(ConsentType.Yes) : new WantToChangeConsentType(ConsentType.No))
                    ).Switch());
        }

        /// <summary>
        /// Returns empty for any state other than Closed, so opening and in-between transitions
        /// give nothing; a Closed state maps Accept to Yes, Decline to No, Close to Close, and any
        /// other reason to empty.
        /// </summary>
        private static Optional<WantToChangeConsentType> GetConsentType(PopupState<GdprContentPopup> state)
        {
            if (state.TransitionState != PopupTransitionState.Closed)
            {
                return Optionals.Empty<WantToChangeConsentType>();
            }
            
            switch (state.ClosingReason)
            {
                case PopupClosingReason.Accept:
                    return Optionals.Of(new WantToChangeConsentType(ConsentType.Yes));
                case PopupClosingReason.Decline:
                    return Optionals.Of(new WantToChangeConsentType(ConsentType.No));
                case PopupClosingReason.Close:
                    return Optionals.Of(new WantToChangeConsentType(ConsentType.Close));
                default:
                    return Optionals.Empty<WantToChangeConsentType>();
            }
        }
    }
}
