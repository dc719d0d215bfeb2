/*
 * Provides a text popup with a content height of 100 and a title, second title and message from
 * localization keys. The title and message pass marker strings as the second argument, and the
 * second title passes an empty string.
 */
using ElveMex.Scripts.Popup.Models;
using Popups.Controllers;

namespace ElveMex.Scripts.Popup.Controllers {
  public class HintRewardedPopupController : AbstractTextPopupController<HintRewardedPopup> {
    protected override float GetContentHeight() {
      return 100;
    }

    protected override string GetTitle() {
      return localizationManager.Get("Hint_Rewarded_Title", "***TITLE***");
    }

    protected override string GetTitle2() {
      return localizationManager.Get("Hint_Rewarded_Title2", string.Empty);
    }

    protected override string GetMessage() {
      return localizationManager.Get("Hint_Rewarded_Message", "***Message***");
    }
  }
}
