/*
 * Each click on the button injected as Splash/OptionButton becomes a request for the option popup
 * in text layout, with only a Close button.
 */
using ElveMex.Scripts.Popup.Models;
using Popups.Entities;
using UnityEngine.UI;
using UniRx;

namespace ElveMex.Scripts.Popup.Streams
{
  public class WantToShowOptionPopupStream :
    Common.Reactive.AbstractHotStream<WantToShowPopup<OptionPopupContent>>
  {
    #region Properties
    [Zenject.Inject(Id = "Splash/OptionButton")]
    private Button button;
    #endregion
    protected override IObservable<WantToShowPopup<OptionPopupContent>> Describe()
    {
      return this.button.OnClickAsObservable()
        .Select(_ => new WantToShowPopup<OptionPopupContent>(new OptionPopupContent(),
          PopupButton.Close, PopupType.Text));
    }
  }
}
