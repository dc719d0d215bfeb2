/*
 * Shows the end-of-level screen each time the game-completed stream emits a result. It loads a
 * result sprite from Resources, built from the level id and a suffix chosen by the level status,
 * and fills two texts from localization keys. The subscription is added to the controller's
 * Disposable, so it lasts only as long as the controller.
 */
using ElveMex.Scripts.Game.Components;
using ElveMex.Scripts.Game.Models;
using Localization.Contracts;
using Common.Zenject;
using System;
using TMPro;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace ElveMex.Scripts.Game.Controller
{
    public class GameCompletedController : AbstractController
    {
        [Inject]
        private IGameCompletedStream<LevelConfigData, float> gameCompletedStream;
        [Inject(Id = "ShapeFiller")] private ShapeFillerScript shapeFillerScript;
        [Inject(Id = "EndGameText")] private TextMeshProUGUI endGameText;
        [Inject(Id = "EndGameFillPercentText")] private TextMeshProUGUI endGameFillPercentText;
        [Inject(Id = "ResultShape")] private Image resultShapeImage;
        [Inject] private ILocalizationManager localizationManager;

        protected override void InitializeController()
        {
            gameCompletedStream
                .Do(DisplayResult)
                .Subscribe()
                .AddTo(Disposable);
        }

        /// <summary>
        /// The sprite path joins the level id with a two-digit index. For a level with id 7 that
        /// ended as Win2Stars, the path is "Levels/7_01". Resources.Load returns null when no asset
        /// matches, and that null is assigned to the image as is.
        /// </summary>
        private void DisplayResult(EndGameResult<LevelConfigData, float> result)
        {
            Sprite sprite = Resources.Load<Sprite>($"Levels/{result.CompletedLevel.Id}_{GetImageIndex(result.UserLevelStatus)}");
            resultShapeImage.sprite = sprite;

            endGameText.text = localizationManager.Get($"EndGame_{result.UserLevelStatus}_Text");
            // The localized fill-percent string is used as a format pattern with ResultData as its
            // only argument, so the value appears only where that string has a {0} placeholder.
            endGameFillPercentText.text = string.Format(localizationManager.Get("EndGame_FillPercent_Text"), result.ResultData);
        }

        /// <summary>
        /// Maps a status to its image suffix, with better wins taking lower numbers. Win3Stars and
        /// WinPerfect share "00". Any other status throws ArgumentOutOfRangeException from inside
        /// DisplayResult, so a new status value must be added here before it can reach the end
        /// screen.
        /// </summary>
        private static string GetImageIndex(UserLevelStatus status)
        {
            switch (status)
            {
                case UserLevelStatus.Win1Star:
                    return "02";
                case UserLevelStatus.Win2Stars:
                    return "01";
                case UserLevelStatus.Win3Stars:
                case UserLevelStatus.WinPerfect:
                    return "00";
                case UserLevelStatus.Lose:
                    return "04";
                default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }
    }
}
