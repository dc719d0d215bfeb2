/*
 * Fills the base content popup with the injected content and footer transforms, a localized title
 * and an OK button key. GetContent writes a log line each time it is called, then returns the
 * content.
 */
using ElveMex.Scripts.Popup.Models;
using Popups.Controllers;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Popup.Controllers {
  public class GdprPopupController : AbstractContentPopupController<GdprContentPopup> {
    [Inject(Id = "Gdpr/Content")]
    private RectTransform content;

    [Inject(Id = "Gdpr/Footer")]
    private RectTransform footer;
    
    protected override RectTransform GetContent() {
      Debug.LogFormat("GdprPopupController");
      
      return content;
    }

    protected override string GetTitle() {
      return localizationManager.Get("Gdpr_Popup_Title");
    }

    protected override RectTransform GetFooter() {
      return footer;
    }

    protected override string GetOkButtonKey() {
      return "Gdpr_Popup_Accept_Button";
    }
  }
}
