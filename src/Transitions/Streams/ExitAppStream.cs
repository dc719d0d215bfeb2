/*
 * Emits once the exit-application popup has finished closing after the player accepted it.
 */
using Common.Reactive;
using Popups.Entities;
using UniRx;
using Zenject;

namespace Transitions.Streams
{
    public class ExitAppStream : AbstractHotStream<Unit>, IExitAppStream
    {
        [Inject] private IObservable<PopupState<ExitApplicationPopup>> exitApplicationPopupStream;

        protected override IObservable<Unit> Describe()
        {
            // Both tests are needed: a popup that was accepted but is still closing, or one that
            // closed for another reason, does not emit.
            return exitApplicationPopupStream
                .Where(popupState => popupState.ClosingReason == PopupClosingReason.Accept && popupState.TransitionState == PopupTransitionState.Closed)
                .AsUnitObservable();
        }
    }
}
