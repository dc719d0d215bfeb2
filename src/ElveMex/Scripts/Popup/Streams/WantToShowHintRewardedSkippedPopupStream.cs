/*
 * Turns rewarded ad results into requests for the hint skipped popup. Only results whose source is
 * the in-game hint and whose outcome is Skipped get through, and each becomes one request for a
 * popup in text layout with a single Ok button.
 */
using ElveMex.Scripts.Ad.Model;
using ElveMex.Scripts.Popup.Models;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using Popups.Entities;
using UniRx;

namespace ElveMex.Scripts.Popup.Streams
{
  public class WantToShowHintRewardedSkippedPopupStream :
    Common.Reactive.AbstractHotStream<WantToShowPopup<HintRewardedSkippedPopup>>
  {
    #region Properties
    [Zenject.Inject]
    private IAdinCubeRewardedResultStream<RewardedAdSourceType>
      adInCubeRewardedResultStream;
    #endregion
    protected override IObservable<WantToShowPopup<HintRewardedSkippedPopup>> Describe()
    {
      return this.adInCubeRewardedResultStream
        .Where(info => info.SourceInfo == RewardedAdSourceType.InGameHint &&
          info.ResultType == AdinCubeRewardedResultType.Skipped)
        .Select(_ => new WantToShowPopup<HintRewardedSkippedPopup>(
          new HintRewardedSkippedPopup(), PopupButton.Ok, PopupType.Text));
    }
  }
}
