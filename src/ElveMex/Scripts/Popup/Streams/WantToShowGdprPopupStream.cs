/*
 * Asks for the GDPR consent popup once the splash screen is ready and the user has no consent
 * choice recorded.
 */
using Ad.Entities;
using Common.Reactive;
using ElveMex.Scripts.Popup.Models;
using Popups.Entities;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using User.Controllers;
using Zenject;

namespace ElveMex.Scripts.Popup.Streams
{
  public class WantToShowGdprPopupStream : AbstractHotStream<WantToShowPopup<GdprContentPopup>>
  {
    [Inject] private IUserAccountAndPreferencesController userAccountAndPreferencesController;
    [Inject] private ICurrentGameStateStream currentGameStateStream;

    protected override IObservable<WantToShowPopup<GdprContentPopup>> Describe()
    {
      // Both conditions are checked on each game state emission; a SplashReady state while a
      // consent type is already set emits nothing.
      return currentGameStateStream
        .Where(state => state == GameState.SplashReady &&
                        userAccountAndPreferencesController.GdprConsentType.Value.ConsentType == ConsentType.None)
        .Select(_ => new WantToShowPopup<GdprContentPopup>(default, PopupButton.Close | PopupButton.Ok,
          PopupType.Text));
    }
  }
}
