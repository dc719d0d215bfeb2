/*
 * Emits a request to show the exit-application popup in each frame the Escape key goes down while
 * the splash screen is ready and no popup is open.
 */
using Popups.Entities;
using Transitions.Models;
using Transitions.Services;
using Transitions.Streams;
using Common.Reactive;
using UniRx;
using UnityEngine;
using Zenject;
using Popups.Controllers;

namespace Popups.Streams
{
    public class WantToShowExitApplicationPopupStream : AbstractHotStream<WantToShowPopup<ExitApplicationPopup>>
    {
        [Inject] private ICurrentGameStateProperty currentGameStateProperty;
        [Inject] private IPopupOpenController popupOpenController;

        protected override IObservable<WantToShowPopup<ExitApplicationPopup>> Describe()
        {
            // Polling every frame is needed because Input.GetKeyDown is true only in the frame the
            // key is pressed.
            return Observable.EveryUpdate()
                .Where(_ => Input.GetKeyDown(KeyCode.Escape) &&
                            currentGameStateProperty.CurrentGameState.Value == GameState.SplashReady &&
                            !popupOpenController.AnyPopupOpen.Value)
                .Select(_ => new WantToShowPopup<ExitApplicationPopup>(default(ExitApplicationPopup),
                    PopupButton.Close | PopupButton.Ok | PopupButton.Cancel, PopupType.Text));
        }
    }
}
