/*
 * Registers the popup feature in the Zenject container in three groups. The streams that request
 * showing or hiding a popup come first, then the controllers that react to them, including the one
 * tracking whether any popup is open. Last, the shared generic popup installer runs once for each
 * popup model type.
 */
using Common.Zenject;
using ElveMex.Scripts.Popup.Controllers;
using ElveMex.Scripts.Popup.Models;
using ElveMex.Scripts.Popup.Streams;
using Popups.Installers;
using Zenject;

namespace ElveMex.Scripts.Popup
{
  public class PopupsInstaller : Installer<PopupsInstaller>
  {
    public override void InstallBindings()
    {
      // Each stream class is bound through the project's BindStream extension; nine are bound
      // here, the hide stream among them.
      Container.BindStream<WantToShowHintRewardedPopupStream>();
      Container.BindStream<WantToShowHintRewardedConfirmationPopupStream>();
      Container.BindStream<WantToShowHintRewardedErrorPopupStream>();
      Container.BindStream<WantToShowHintRewardedSkippedPopupStream>();
      Container.BindStream<WantToHidePopupStream>();
      Container.BindStream<WantToShowPausePopupStream>();
      Container.BindStream<WantToShowOptionPopupStream>();
      Container.BindStream<WantToShowPrivacyPolicyPopupStream>();
      Container.BindStream<WantToShowGdprPopupStream>();

      // PopupOpenController is bound with the others; the hide stream injects it through
      // IPopupOpenController to check for open popups.
      Container.BindController<HintRewardedPopupController>();
      Container.BindController<HintRewardedConfirmationPopupController>();
      Container.BindController<HintRewardedErrorPopupController>();
      Container.BindController<HintRewardedSkippedPopupController>();
      Container.BindController<PopupOpenController>();
      Container.BindController<OptionPopupController>();
      Container.BindController<PausePopupController>();
      Container.BindController<PrivacyPolicyPopupController>();
      Container.BindController<GdprPopupController>();

      // One generic installation per popup model, eight in all.
      PopupInstaller<HintRewardedPopup>.Install(Container);
      PopupInstaller<HintRewardedConfirmationPopup>.Install(Container);
      PopupInstaller<HintRewardedErrorPopup>.Install(Container);
      PopupInstaller<HintRewardedSkippedPopup>.Install(Container);
      PopupInstaller<PausePopupContent>.Install(Container);
      PopupInstaller<OptionPopupContent>.Install(Container);
      PopupInstaller<PrivacyPolicyPopup>.Install(Container);
      PopupInstaller<GdprContentPopup>.Install(Container);
    }
  }
}
