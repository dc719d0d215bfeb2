/*
 * Turns rewarded ad results into requests for the hint error popup. Only results whose source is
 * the in-game hint and whose outcome is Error get through, and each of them becomes one request
 * for a popup in text layout with a single Ok button.
 */
using ElveMex.Scripts.Ad.Model;
using ElveMex.Scripts.Popup.Models;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using Popups.Entities;
using UniRx;

namespace ElveMex.Scripts.Popup.Streams
{
  public class WantToShowHintRewardedErrorPopupStream :
    Common.Reactive.AbstractHotStream<WantToShowPopup<HintRewardedErrorPopup>>
  {
    #region Properties
    [Zenject.Inject]
    private IAdinCubeRewardedResultStream<RewardedAdSourceType>
      adInCubeRewardedResultStream;
    #endregion
    protected override IObservable<WantToShowPopup<HintRewardedErrorPopup>> Describe()
    {
      return this.adInCubeRewardedResultStream
        .Where(info => info.SourceInfo == RewardedAdSourceType.InGameHint &&
          info.ResultType == AdinCubeRewardedResultType.Error)
        .Select(_ => new WantToShowPopup<HintRewardedErrorPopup>(
          new HintRewardedErrorPopup(), PopupButton.Ok, PopupType.Text));
    }
  }
}
