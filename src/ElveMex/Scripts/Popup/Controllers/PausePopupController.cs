/*
 * Shows the pause popup, which reuses the options title and the "Options_Back" key for its OK
 * button. Before it returns the content, it sets its own music and sound-effect toggles from the
 * user's stored preferences.
 */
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
    private ToggleButtonScript pauseMenuMusicToggle;

    [Inject(Id = "Pause/SfxToggle")]
    private ToggleButtonScript pauseMenuSfxToggle;

    protected override RectTransform GetContent() {
      // Set on each call, so the toggles match the current preferences every time the popup opens.
      pauseMenuMusicToggle.SetNewStatus(userAccountAndPreferencesController.MusicEnabled.Value.Enabled);
      pauseMenuSfxToggle.SetNewStatus(userAccountAndPreferencesController.SoundEffectsEnabled.Value.Enabled);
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
