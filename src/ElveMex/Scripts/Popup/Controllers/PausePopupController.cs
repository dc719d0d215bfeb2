using Common.Component;
using ElveMex.Scripts.Popup.Models;
using Popups.Controllers;
using UnityEngine;
using User.Controllers;
using Zenject;

namespace ElveMex.Scripts.Popup.Controllers {
  public class PausePopupController : AbstractContentPopupController<PausePopupContent> {
    [Inject(Id = "Pause/Content")]
    private RectTransform content;

    [Inject]
    private IUserAccountAndPreferencesController userAccountAndPreferencesController;

    [Inject(Id = "Pause/MusicToggle")]
    private ToggleButtonScript optionsMenuMusicToggle;

    [Inject(Id = "Pause/SfxToggle")]
    private ToggleButtonScript optionsMenuSfxToggle;

    protected override RectTransform GetContent() {
      optionsMenuMusicToggle.SetNewStatus(userAccountAndPreferencesController.MusicEnabled.Value.Enabled);
      optionsMenuSfxToggle.SetNewStatus(userAccountAndPreferencesController.SoundEffectsEnabled.Value.Enabled);
      return content;
    }

    protected override string GetOkButtonKey() {
      return "Options_Back";
    }

    protected override string GetTitle() {
      return localizationManager.Get("Options_Title");
    }
  }
}
