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
        [Inject] private IObservable<PopupState<HintRewardedConfirmationPopup>> hintRewardedPopupCurrentStateStream;

        protected override IObservable<Unit> Describe()
        {
            return hintRewardedPopupCurrentStateStream
                .Where(infos =>
                    infos.ClosingReason != PopupClosingReason.NotClosedByUser &&
                    infos.TransitionState == PopupTransitionState.Closed)
                .AsUnitObservable();
        }
    }
}
