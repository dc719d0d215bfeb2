/*
 * Sets the version label each time the game state stream reports SplashEnter, passing
 * Application.version into the localized Application_Version_Text string. The subscription is
 * added to the controller's Disposable and lasts until that is disposed.
 */
namespace ElveMex.Scripts.Game.Controller
{
    using Common.Zenject;
    using Transitions.Models;
    using Transitions.Streams;
    using Localization.Contracts;
    using TMPro;
    using UnityEngine;
    using UniRx;
    using Zenject;

    public class ApplicationVersionController : AbstractController
    {
        [Inject]
        private ICurrentGameStateStream currentGameStateStream;

        [Inject(Id = "ApplicationVersionText")]
        private TextMeshProUGUI applicationVersionText;

        [Inject]
        private ILocalizationManager localizationManager;

        protected override void InitializeController()
        {
            this.currentGameStateStream
                .Where(state => state == GameState.SplashEnter)
                .Subscribe(_ =>
                {  
                    this.applicationVersionText.text = this.localizationManager.Get("Application_Version_Text", "{0}", Application.version);
                })
                .AddTo(this.Disposable);
        }
    }
}
