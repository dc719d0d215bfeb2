/*
 * Opens the default mail handler with a support message whenever IWantToContactHelpStream emits.
 * ContactHelp builds recipient, subject and body from localized strings, inserting the user id,
 * platform and application version into the body. It then percent-encodes each part and passes a
 * mailto URL to Application.OpenURL.
 */
namespace ElveMex.Scripts.Game.Controller
{
    using Common.Zenject;
    using ElveMex.Scripts.Game.Stream;
    using Localization.Contracts;
    using UniRx;
    using UnityEngine;
    using UnityEngine.Networking;
    using Zenject;
    using User.Controllers;

    public class ContactHelpController : AbstractController
    {
        [Inject]
        private IWantToContactHelpStream wantToContactHelpStream;

        [Inject]
        private ILocalizationManager localizationManager;

        [Inject]
        private IUserAccountAndPreferencesController userAccountAndPreferencesController;

        protected override void InitializeController()
        {
            this.wantToContactHelpStream
                .Subscribe(_ =>
                {
                    this.ContactHelp();
                })
                .AddTo(this.Disposable);
        }

        private void ContactHelp()
        {
            var destinationAddress = this.localizationManager.Get("Help_Mail_Address");
            var subjectTitle = this.localizationManager.Get("Help_Mail_Title", "Contact Support");
            var messageBody = this.localizationManager.Get(
                "Help_Mail_Body",
                "uid: {0}, platform: {1}, version: {2}",
                this.userAccountAndPreferencesController.UserAccount.Value.UserId, 
                Application.platform.ToString(),
                Application.version); 

            // The body starts with three encoded line feeds (%0A), so the diagnostics sit below
            // blank lines left for the user's own message.
            Application.OpenURL(string.Format("mailto:{0}?subject={1}&body=%0A%0A%0A{2}", EscapeUrl(destinationAddress), EscapeUrl(subjectTitle), EscapeUrl(messageBody)));
        }

        /// <summary>
        /// UnityWebRequest.EscapeURL encodes spaces as '+', which mail clients keep as literal plus
        /// signs in a mailto URL, so replacing them with %20 restores spaces. A real '+' in the
        /// data is already encoded as %2B and is unaffected.
        /// </summary>
        private static string EscapeUrl(string data)
        {
            return UnityWebRequest.EscapeURL(data).Replace("+", "%20");
        }
    }
}
