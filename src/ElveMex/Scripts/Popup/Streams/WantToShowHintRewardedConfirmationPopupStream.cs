/*
 * Asks for the hint confirmation popup after a rewarded ad finishes for an in-game hint.
 */
using Common.Reactive;
using ElveMex.Scripts.Ad.Model;
using ElveMex.Scripts.Popup.Models;
using Popups.Entities;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Popup.Streams
{
  public class WantToShowHintRewardedConfirmationPopupStream : AbstractHotStream<
    WantToShowPopup<HintRewardedConfirmationPopup>>
  {
    [Inject] 
    private IAdinCubeRewardedResultStream<RewardedAdSourceType> adInCubeRewardedResultStream;

    protected override IObservable<WantToShowPopup<HintRewardedConfirmationPopup>> Describe()
    {
      // Results from other ad sources, and results other than Completed, are dropped.
      return adInCubeRewardedResultStream.Where(info =>
          info.SourceInfo == RewardedAdSourceType.InGameHint &&
          info.ResultType == AdinCubeRewardedResultType.Completed)
        .Select(_ => new WantToShowPopup<HintRewardedConfirmationPopup>(
          default, PopupButton.Ok, PopupType.Text));
    }
  }
}
