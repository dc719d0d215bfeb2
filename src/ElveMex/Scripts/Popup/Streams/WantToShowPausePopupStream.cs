/*
 * Requests the pause popup from two merged sources: the Escape key, polled once per frame, and
 * clicks on the PauseGame button. Either source yields the same request, a text popup with a Close
 * button.
 */
using System;
using ElveMex.Scripts.Popup.Models;
using Popups.Controllers;
using Popups.Entities;
using Transitions.Models;
using Transitions.Streams;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace ElveMex.Scripts.Popup.Streams
{
  public class WantToShowPausePopupStream :
    Common.Reactive.AbstractHotStream<WantToShowPopup<PausePopupContent>>
  {
    #region Properties
    [Zenject.Inject(Id = "PauseGame")]
    private Button button;
    [Zenject.Inject]
    private IPopupOpenController popupOpenController;
    [Zenject.Inject]
    private ICurrentGameStateProperty currentGameStateProperty;    
    #endregion
    protected override IObservable<WantToShowPopup<PausePopupContent>> Describe()
    {
      return Observable.Merge(
        Observable.EveryUpdate()
          .Where(_ => Input.GetKeyDown(KeyCode.Escape) &&
            !this.popupOpenController.AnyPopupOpen.Value && this.currentGameStateProperty
            .CurrentGameState.Value == GameState.InGameReady)
          .AsUnitObservable(),
        this.button.OnClickAsObservable()
      ).Select(_ => new WantToShowPopup<PausePopupContent>(new PausePopupContent(),
        PopupButton.Close, PopupType.Text));
    }
  }
}
