/*
 * Supplies the privacy policy popup with its injected content RectTransform and a localized title.
 */
using ElveMex.Scripts.Popup.Models;
using Popups.Controllers;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Popup.Controllers
{
  public class PrivacyPolicyPopupController : AbstractContentPopupController<PrivacyPolicyPopup>
  {
    [Inject(Id = "PrivacyPolicy/Content")]
    private RectTransform content;

    protected override RectTransform GetContent()
    {
      return content;
    }

    protected override string GetTitle()
    {
      // The title is looked up by key through the base class's localizationManager on each call.
      return localizationManager.Get("PrivacyPolicy_Title");
    }
  }
}
