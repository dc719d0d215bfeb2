/*
 * Provides the skipped variant of the rewarded-hint popup: a content height of 100 and a title,
 * second title and message from localization keys. The second title passes an empty string as its
 * second argument.
 */
using ElveMex.Scripts.Popup.Models;
using Popups.Controllers;

namespace ElveMex.Scripts.Popup.Controllers {
  public class HintRewardedSkippedPopupController : AbstractTextPopupController<HintRewardedSkippedPopup> {
    protected override float GetContentHeight() {
      return 100;
    }

    protected override string GetTitle() {
      return localizationManager.Get("Hint_RewardedSkipped_Title", "***TITLE***");
    }

    protected override string GetTitle2() {
      return localizationManager.Get("Hint_RewardedSkipped_Title2", string.Empty);
    }

    protected override string GetMessage() {
      return localizationManager.Get("Hint_RewardedSkipped_Message", "***Message***");
    }
  }
}
