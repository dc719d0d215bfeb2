/*
 * Each click on the button injected under the id HintButton becomes a request for the hint
 * rewarded popup in text layout, with the Close and Ok flags combined so that both buttons are
 * offered.
 */
using ElveMex.Scripts.Popup.Models;
using Popups.Entities;
using UnityEngine.UI;
using UniRx;

namespace ElveMex.Scripts.Popup.Streams
{
  public class WantToShowHintRewardedPopupStream :
    Common.Reactive.AbstractHotStream<WantToShowPopup<HintRewardedPopup>>
  {
    #region Properties
    [Zenject.Inject(Id = "HintButton")]
    private Button button;
    #endregion
    protected override IObservable<WantToShowPopup<HintRewardedPopup>> Describe()
    {
      return this.button.OnClickAsObservable()
        .Select(_ => new WantToShowPopup<HintRewardedPopup>(
          new HintRewardedPopup(),
          PopupButton.Close | PopupButton.Ok, PopupType.Text));
    }
  }
}
