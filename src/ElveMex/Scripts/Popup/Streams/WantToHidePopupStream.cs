/*
 * Combines every way a user can ask to dismiss a popup into one hot stream of WantToHidePopup
 * values. Ok, Close and Cancel each exist on the text popup and on the content popup, giving six
 * buttons whose clicks map to separate values. A per-frame check of the Escape key adds CloseAny,
 * but only while the popup open controller reports a popup showing.
 */
using Common.Reactive;
using Popups.Controllers;
using Popups.Entities;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace ElveMex.Scripts.Popup.Streams
{
  public class WantToHidePopupStream : AbstractHotStream<WantToHidePopup>
  {
    [Inject(Id = "TextPopup/Ok")]
    private Button okButtonText;

    [Inject(Id = "TextPopup/Close")]
    private Button closeButtonText;

    [Inject(Id = "TextPopup/Cancel")]
    private Button cancelButtonText;

    [Inject(Id = "ContentPopup/Ok")]
    private Button okButtonContent;

    [Inject(Id = "ContentPopup/Close")]
    private Button closeButtonContent;

    [Inject(Id = "ContentPopup/Cancel")]
    private Button cancelButtonContent;

    [Inject] private IPopupOpenController popupOpenController;

    [Inject(Id = "Gdpr/PrivacyPolicyButton")]
    private Button gdprButton;

    [Inject(Id = "Options/PrivacyPolicyButton")]
    private Button optionsButton;

    [Inject(Id = "Pause/PrivacyPolicyButton")]
    private Button pauseButton;

    protected override IObservable<WantToHidePopup> Describe()
    {
      // Clicks are turned into fixed enum values, so subscribers see which button and which popup
      // kind were used, never the button itself.
      return Observable.Merge(
        okButtonText.OnClickAsObservable().Select(_ => WantToHidePopup.AcceptText),
        closeButtonText.OnClickAsObservable().Select(_ => WantToHidePopup.CloseText),
        cancelButtonText.OnClickAsObservable().Select(_ => WantToHidePopup.DeclineText),
        okButtonContent.OnClickAsObservable().Select(_ => WantToHidePopup.AcceptContent),
        closeButtonContent.OnClickAsObservable().Select(_ => WantToHidePopup.CloseContent),
        cancelButtonContent.OnClickAsObservable().Select(_ => WantToHidePopup.DeclineContent),
        Observable.EveryUpdate()
          .Where(_ => Input.GetKeyDown(KeyCode.Escape) && popupOpenController.AnyPopupOpen.Value)
          .Select(_ => WantToHidePopup.CloseAny)
      );
    }
  }
}
