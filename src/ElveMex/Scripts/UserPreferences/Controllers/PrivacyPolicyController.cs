/*
 * Connects the privacy policy screen to outside data. The partner button opens the link stored
 * under a localization key, so the address follows the current language. The privacy toggle
 * mirrors each GDPR consent value that arrives.
 */
using Common.Component;
using Common.Zenject;
using User.Models;
using Localization.Contracts;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace ElveMex.Scripts.UserPreferences.Controllers
{
  public class PrivacyPolicyController : AbstractController
  {
    #region Properties
    [Zenject.Inject]
    private ILocalizationManager localizationManager;
    [Zenject.Inject(Id = "PrivacyPolicy/PartnerButton")]
    private Button partnerButton;
    [Zenject.Inject(Id = "PrivacyPolicy/PrivacyToggle")]
    private ToggleButtonScript toggleButton;
    [Zenject.Inject]
    private IObservable<GdprConsentType> gdprConsentTypeStream;
    #endregion

    protected override void InitializeController()
    {
      this.partnerButton.OnClickAsObservable()
        .Subscribe(_ =>
        {
          Application.OpenURL(this.localizationManager
            .Get("PrivacyPolicy_BottomText_Hyperlink"));
        })
        .AddTo(this.Disposable);
      // The toggle is on for every consent type except No, so any other value counts as consent.
      this.gdprConsentTypeStream.Subscribe(consent =>
          this.toggleButton.SetNewStatus(consent.ConsentType != global::Ad.Entities.ConsentType.No))
      .AddTo(this.Disposable);
    }
  }
}
