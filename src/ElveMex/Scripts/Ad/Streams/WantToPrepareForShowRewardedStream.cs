using System;
using Common.Reactive;
using ElveMex.Scripts.Ad.Contracts;
using ElveMex.Scripts.Ad.Model;
using ElveMex.Scripts.Popup.Models;
using Popups.Entities;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Ad.Streams
{
    /// <summary>
    /// Emits a rewarded source type when the player accepts an offer that leads to a rewarded ad.
    /// At present that is only the hint popup, which produces InGameHint.
    /// </summary>
    public class WantToPrepareForShowRewardedStream : AbstractHotStream<RewardedAdSourceType>, 
                                                      IWantToPrepareForShowRewardedStream<RewardedAdSourceType>
    {
        [Inject] private IObservable<PopupState<HintRewardedPopup>> hintPopupStateStream;
        
        protected override IObservable<RewardedAdSourceType> Describe()
        {
            // The Where needs both an Accept reason and the Closed transition state. The signal
            // therefore waits until the popup has finished closing, and popups that are declined
            // or still animating are ignored.
            return Observable.Merge(hintPopupStateStream
                                    .Where(popupState
                                            => popupState.ClosingReason == PopupClosingReason.Accept &&
                                               popupState.TransitionState == PopupTransitionState.Closed)
                                    .Select(_ => RewardedAdSourceType.InGameHint));
        }
    }
}
