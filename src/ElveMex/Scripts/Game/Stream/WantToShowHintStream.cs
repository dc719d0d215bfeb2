/*
 * Turns state changes of the hint confirmation popup into hint requests, which GameHintController
 * answers by displaying the hint.
 */
using System;
using Common.Reactive;
using ElveMex.Scripts.Popup.Models;
using Zenject;
using UniRx;
using Popups.Entities;

namespace ElveMex.Scripts.Game.Stream
{
    public class WantToShowHintStream : AbstractHotStream<Unit>, IWantToShowHintStream
    {
        [Inject] private IObservable<PopupState<HintRewardedConfirmationPopup>> hintRewardedConfirmationPopupStateStream;

        protected override IObservable<Unit> Describe()
        {
            // An event passes only when the popup's transition state is Closed and its closing
            // reason is anything other than NotClosedByUser. Each event that passes becomes one
            // Unit.
            return hintRewardedConfirmationPopupStateStream
                .Where(infos =>
                    infos.ClosingReason != PopupClosingReason.NotClosedByUser &&
                    infos.TransitionState == PopupTransitionState.Closed)
                .AsUnitObservable();
        }
    }
}
