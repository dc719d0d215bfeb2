/*
 * Checks every frame for an Escape press and emits when no popup is open and manual state changes
 * are allowed.
 */
using Common.Reactive;
using Popups.Controllers;
using UniRx;
using UnityEngine;
using Zenject;

namespace Transitions.Streams
{
    public class WantPreviousStateStream : AbstractHotStream<Unit>, IWantPreviousStateStream
    {
        [Inject] private IPopupOpenController popupOpenController;
        [Inject] private IAllowManualGameStateChangeController allowManualGameStateChangeController;

        protected override IObservable<Unit> Describe()
        {
            return Observable.EveryUpdate()
                .Where(_ => Input.GetKeyDown(KeyCode.Escape)
                            && !popupOpenController.AnyPopupOpen.Value
                            && allowManualGameStateChangeController.AllowChange.Value)
                .AsUnitObservable();
        }
    }
}
