/*
 * Requests the privacy policy popup when any of three buttons is clicked: the ones injected for
 * the GDPR, options and pause screens. Their clicks are merged into one stream, so each click on
 * any of them yields exactly one request for a text popup with a Close button.
 */
using ElveMex.Scripts.Popup.Models;
using Popups.Entities;
using UnityEngine.UI;
using UniRx;

namespace ElveMex.Scripts.Popup.Streams
{
  public class WantToShowPrivacyPolicyPopupStream :
    Common.Reactive.AbstractHotStream<WantToShowPopup<PrivacyPolicyPopup>>
  {
    #region Properties
    [Zenject.Inject(Id = "Gdpr/PrivacyPolicyButton")]
    private Button gdprButton;
    [Zenject.Inject(Id = "Options/PrivacyPolicyButton")]
    private Button optionsButton;
    [Zenject.Inject(Id = "Pause/PrivacyPolicyButton")]
    private Button pauseButton;
    [Zenject.Inject]
    private IObservable<PopupState<OptionPopupContent>> optionPopupStateStream;
    [Zenject.Inject]
    private IObservable<PopupState<PausePopupContent>> pausePopupStateStream;
    [Zenject.Inject]
    private IObservable<PopupState<GdprContentPopup>> gdprPopupStateStream;
    #endregion
    protected override IObservable<WantToShowPopup<PrivacyPolicyPopup>> Describe()
    {
      // Merge forwards clicks in the order they arrive. Two clicks on different buttons give two
      // separate requests, not one.
      return this.gdprButton.OnClickAsObservable().AsUnitObservable()
        .Merge(this.optionsButton.OnClickAsObservable().AsUnitObservable())
        .Merge(this.pauseButton.OnClickAsObservable().AsUnitObservable())
        .Select(_ => new WantToShowPopup<PrivacyPolicyPopup>(
          new PrivacyPolicyPopup(),
          PopupButton.Close, PopupType.Text));
    }
  }
}
