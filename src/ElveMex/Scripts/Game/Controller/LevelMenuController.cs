/*
 * Sets the localized level-menu title each time the game-state stream reports LevelMenuEnter;
 * every other state is filtered out.
 */
using System;
using Common.Zenject;
using Localization.Contracts;
using TMPro;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Game.Controller
{
    public class LevelMenuController : AbstractController
    {
        [Inject] private ICurrentGameStateStream currentGameStateStream;
        [Inject(Id = "LevelMenu/Title")] private TextMeshProUGUI titleText;
        [Inject] private ILocalizationManager localizationManager;

        protected override void InitializeController()
        {
            currentGameStateStream
                .Where(state => state == GameState.LevelMenuEnter)
                .Subscribe(_ => LoadLevelMenu())
                .AddTo(Disposable);
        }

        private void LoadLevelMenu()
        {
            // The text is set on every entry rather than once at startup, so the localization
            // value is read again each time the menu opens.
            titleText.text = localizationManager.Get("LevelMenu_Title_Text");
        }
    }
}
