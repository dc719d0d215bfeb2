/*
 * Runs the hold-to-fill gameplay. While the player holds the pointer, a limit marker and a
 * translucent pre-fill rise up the shape; on release, the solid filler tweens to that height, and
 * ShapeFilled is raised when the tween ends. The percent is read from a per-level lookup table
 * built from the level's PercentPositions. Initialize must run for each level before input: it
 * resets flags, speed and positions, rebuilds the table and applies category colors and localized
 * texts. pointerDown, pointerUp and lockInput coordinate OnPointerDown, OnPointerUp and Update,
 * with lockInput allowing a single fill per level, and GetEndGameResult scores the final percent
 * by its distance from Goal.
 */
namespace ElveMex.Scripts.Game.Components
{
    using System;
    using Common.Zenject;
    using Common.Component;
    using global::Configuration.Models;
    using DG.Tweening;
    using ElveMex.Configuration;
    using ElveMex.Scripts.Game.Models;
    using Stream;
    using Localization.Contracts;
    using Transitions.Streams;
    using Transitions.Models;
    using TMPro;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using Zenject;

    public class ShapeFillerScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [Inject(Id = "ShapeFiller")]
        private Transform fillerTransform;

        /// <summary>
        /// Rise speed as a percent of the shape's height per second; Initialize copies it into
        /// speed, which a hint halves.
        /// </summary>
        public int SpeedPercent;

        /// <summary>
        /// Result bands around Goal: a percent within ±WinPerfectStep is perfect, within
        /// ±Win3StarsStep three stars, and so on out to ±Win1StarStep; anything farther loses.
        /// </summary>
        public int Goal = 50;

        public int Win1StarStep = 10;

        public int Win2StarsStep = 5;

        public int Win3StarsStep = 2;

        public int WinPerfectStep = 1;

        private bool pointerDown;

        private bool pointerUp;

        [Inject(Id = "EndGameText")]
        private TextMeshProUGUI endGameText;

        [Inject(Id = "CategoryText")]
        private TextMeshProUGUI categoryText;

        [Inject(Id = "LevelText")]
        private TextMeshProUGUI levelText;

        [Inject(Id = "DisplayShape")]
        private Image displayShape;

        [Inject(Id = "ShapeFiller")]
        private MeshRenderer shapeFiller;

        [Inject(Id = "ShapePreFiller")]
        private MeshRenderer shapePreFillerRenderer;

        [Inject(Id = "ShapePreFiller")]
        private Transform shapePreFillerTransform;

        [Inject(Id = "FillLimitUI")]
        private RectTransform fillLimitUi;

        [Inject]
        private CategoryConfiguration categoryConfiguration;

        [Inject]
        private ICurrentGameStateProperty currentGameState;

        [Inject(Id = "HintRoot")]
        private HintScript hintScript;

        [Inject(Id = "HeaderImage")]
        private Image headerImage;

        [Inject(Id = "FillPercent")]
        private PolygonRoundCorner fillPercent;

        [Inject(Id = "FillText")]
        private TextMeshProUGUI fillText;

        [Inject(Id = "HintText")]
        private TextMeshProUGUI hintText;

        [Inject(Id = "HintButton")]
        private Button hintButton;

        [Inject(Id = "PauseGame")]
        private Button pauseGameButton;

        [Inject(Id = "FillPercentText")]
        private TextMeshProUGUI fillPercentText;

        [SerializeField]
        public AudioSource prefillSfx;

        [SerializeField]
        public AudioSource fillSfx;

        [Inject]
        private IAllowManualGameStateChangeController allowManualGameStateChangeController;

        public float AnimationDuration;
        
        public RectTransform DisplayShape;
        
        public event Action ShapeFilled;

        /// <summary>
        /// Set on the first accepted release and cleared only by Initialize, so a level gets one
        /// fill tween.
        /// </summary>
        private bool lockInput;
        
        private int speed;

        /// <summary>
        /// Maps 1024 normalized heights (filler local y × 1023) to a whole percent; SetPercents
        /// rebuilds it for each level.
        /// </summary>
        private int[] percentArray = new int[1024];

        [Inject]
        private ILocalizationManager localizationManager;

        private ILevelConfiguration<LevelConfigData> levelConfiguration;

        /// <summary>
        /// Id of the level whose hint was last enabled, which lets Initialize reapply the hint when
        /// the same level is played again.
        /// </summary>
        private string lastHintLevelId;

        /// <summary>
        /// While the pointer is held, input is unlocked and the state is InGameReady, raises the
        /// marker by speed percent of the shape's height per second. The pre-filler mirrors it as a
        /// 0–1 fraction, and the height check stops it at the top. Example: a speed of 25 fills the
        /// full height in 4 s, and a halved speed of 12 in about 8.3 s.
        /// </summary>
        private void Update()
        {
            if (!this.lockInput
             && this.currentGameState.CurrentGameState.Value == GameState.InGameReady
             && this.pointerDown
             && this.fillLimitUi.anchoredPosition.y < DisplayShape.rect.height)
            {
                this.fillLimitUi.anchoredPosition += Vector2.up * Time.deltaTime * (this.speed / 100f) * DisplayShape.rect.height;
                this.shapePreFillerTransform.localPosition = new Vector3(
                    this.shapePreFillerTransform.localPosition.x,
                    this.fillLimitUi.anchoredPosition.y / DisplayShape.rect.height,
                    -0.01f);
            }

            // During the fill tween the displayed percent follows the filler every frame; the
            // tween's OnKill clears pointerUp, which ends these updates.
            if (this.lockInput && this.pointerUp)
            {
                this.fillPercentText.text = string.Format(this.localizationManager.Get("InGame_FillPercent_Text"), this.GetCurrentPercent().ToString());        
            }
        }

        /// <summary>
        /// Ignored outside InGameReady. A press blocks manual state changes, disables the hint and
        /// pause buttons and hides the instruction and hint texts, and it starts the prefill sound
        /// only if the level has not been filled yet.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (this.currentGameState.CurrentGameState.Value != GameState.InGameReady)
            {
                return;
            }

            this.allowManualGameStateChangeController.SetAllowChange(false);
            this.pointerDown = true;
            this.fillLimitUi.gameObject.SetActive(true);
            this.fillText.gameObject.SetActive(false);

            this.hintText.gameObject.SetActive(false);
            this.hintButton.enabled = false;
            this.pauseGameButton.enabled = false;
            if (!this.lockInput)
            {
                this.prefillSfx.Play();
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Requires a matching press, so a release arriving without pointerDown set does
            // nothing.
            if (this.currentGameState.CurrentGameState.Value != GameState.InGameReady || !this.pointerDown)
            {
                return;
            }

            this.allowManualGameStateChangeController.SetAllowChange(false);
            this.pointerDown = false;
            this.pointerUp = true;
            this.fillPercent.gameObject.SetActive(true);
            this.prefillSfx.Stop();

            if (!this.lockInput)
            {
                this.fillSfx.volume = 1.0f;
                this.fillSfx.Play();
                // The target is the marker height as a 0–1 fraction, and higher fills animate
                // longer: with AnimationDuration 1 s, a target of 0.6 takes 1.6 s.
                var targetPosition = new Vector3(0, this.fillLimitUi.anchoredPosition.y / DisplayShape.rect.height, 0);
                var fillDuration = this.AnimationDuration + (this.AnimationDuration * targetPosition.y);
                // SetAutoKill kills the sequence once it completes, so OnKill runs at the end of
                // the fill (or on any earlier kill). It then stops the percent updates, fades the
                // fill sound out over 0.5 s and raises ShapeFilled.
                DOTween.Sequence()
                       .Join(this.fillerTransform.DOLocalMoveY(targetPosition.y, fillDuration).SetEase(Ease.OutCirc))
                       .OnKill(() =>
                       {
                           this.pointerUp = false;
                          this.fillSfx.DOFade(0.0f, 0.5f).Play();

                           if (this.ShapeFilled != null)
                           {
                               this.ShapeFilled.Invoke();
                           }
                       }).SetAutoKill().Play();
            }

            // Set after the tween decision so this release still starts the fill, while every
            // later release skips it.
            this.lockInput = true;
        }

        /// <summary>
        /// Resets speed first, which undoes any earlier hint halving, then flags, positions and UI,
        /// and rebuilds the percent table. If the hint was already enabled for this same level, the
        /// hint is reapplied and marker 50 is shown at the position where 50 % begins.
        /// </summary>
        public void Initialize(StartGameData<LevelConfigData, float> startGameData, bool rewardedIsReady)
        {
            this.speed = this.SpeedPercent;
            this.fillText.gameObject.SetActive(true);
            this.hintScript.Initialize();
            this.fillPercent.gameObject.SetActive(false);
            this.pauseGameButton.enabled = true;
            this.fillLimitUi.gameObject.SetActive(false);
            this.lockInput = false;
            this.displayShape.enabled = true;
            this.pointerUp = false;

            this.levelConfiguration = startGameData.LevelConfiguration;
            this.SetPercents(this.levelConfiguration);

            this.fillPercentText.text = string.Format(this.localizationManager.Get("InGame_FillPercent_Text"), "0");

            // Expects a sprite at Resources/Levels/{level id}_04; if none exists, Resources.Load
            // returns null and reading its texture throws.
            var sprite = Resources.Load<Sprite>(string.Format("Levels/{0}_04", startGameData.LevelConfiguration.Id));
            this.displayShape.materialForRendering.SetTexture("_MainTex", sprite.texture);

            this.displayShape.SetAllDirty();
            // Filler and pre-filler start at local y 0, which GetCurrentPercent reads as index 0.
            this.fillerTransform.localPosition = new Vector3(2, 0, -0.01f);
            this.shapePreFillerTransform.localPosition = new Vector3(2, 0, -0.01f);
            this.fillLimitUi.anchoredPosition = new Vector2(0, 0);
            
            this.categoryText.text = this.localizationManager.Get(string.Format("Category_{0}_Title", startGameData.LevelConfiguration.CategoryId));
            
            this.levelText.text = string.Format(this.localizationManager.Get("Level_Title"), startGameData.LevelConfiguration.Id);
            
            this.fillText.text = this.localizationManager.Get("Fill_Shape_Text");
            this.hintText.text = this.localizationManager.Get("Hint_Description_Text");

            // CategoryIndex is 1-based, so category 1 uses CategoryColors[0]; the pre-filler gets
            // the same color at half alpha.
            var color = this.categoryConfiguration.CategoryColors[startGameData.LevelConfiguration.CategoryIndex - 1];
            this.shapeFiller.material.color = color;
            this.shapePreFillerRenderer.material.color = color.GetColorWithCustomAlpha(0.5f);
            this.headerImage.color = color;
            this.fillPercent.color = color;
            this.fillPercent.SetUniColor(color);

            if (this.IsHintAlreadyDisplayed())
            {
                this.SetHintEnabled(this.levelConfiguration.Id);
                this.hintScript.DisplayPercent(50, this.levelConfiguration.LevelConfigData.PercentPositions[50]);
            }
        }

        /// <summary>
        /// Halves the rise speed with integer division (25 becomes 12) and hides the fill prompt
        /// and the hint button. A second call in the same level halves again; only Initialize
        /// restores the full speed.
        /// </summary>
        public void SetHintEnabled(string levelId)
        {
            this.lastHintLevelId = levelId;
            this.speed = this.speed / 2;
            this.fillText.gameObject.SetActive(false);
            this.hintButton.gameObject.SetActive(false);
        }

        public void ResetHint()
        {
            this.lastHintLevelId = string.Empty;
        }

        /// <summary>
        /// PercentPositions[i] is the first table index that reads percent i, and entry 0 is not
        /// read because filling starts at index 0. Example: positions [0, 10, 30, …] give indices
        /// 0–9 → 0 and 10–29 → 1, and everything from the last position to 1023 reads 100. With
        /// rising positions no higher than 1024, every index is rewritten, so nothing carries over
        /// from the previous level; a value above 1024 indexes past the array.
        /// </summary>
        private void SetPercents(ILevelConfiguration<LevelConfigData> config)
        {
            var startIndex = 0;
            for (var i = 0; i < config.LevelConfigData.PercentPositions.Length - 1; i++)
            {
                for (var j = startIndex; j < config.LevelConfigData.PercentPositions[i + 1]; j++)
                {
                    this.percentArray[j] = i;
                }

                startIndex = config.LevelConfigData.PercentPositions[i + 1];
            }

            for (var k = startIndex; k < 1024; k++)
            {
                this.percentArray[k] = 100;
            }
        }

        public int GetCurrentPercent()
        {
            // Converts the filler's local y (0 to 1) into a clamped table index; for example, y
            // 0.25 gives 255.75, which rounds to 256 and reads percentArray[256]. It reads the
            // filler, not the marker, so during the tween it reports the animated height.
            var index = Mathf.Clamp(Mathf.RoundToInt(this.fillerTransform.localPosition.y * 1023), 0, 1023);
            return this.percentArray[index];
        }

        /// <summary>
        /// The status comes from the percent's distance to Goal, and the score runs from 0 for Lose
        /// up to 4 for a perfect result.
        /// </summary>
        public EndGameResult<LevelConfigData, float> GetEndGameResult(ILevelConfiguration<LevelConfigData> currentLevel)
        {
            var percent = this.GetCurrentPercent();
            var status = this.GetResultStatus(percent);
            return new EndGameResult<LevelConfigData, float>(status, currentLevel, percent, GetScore(status));
        }

        private static int GetScore(UserLevelStatus status)
        {
            switch (status)
            {
                case UserLevelStatus.Win1Star:
                    return 1;
                case UserLevelStatus.Win2Stars:
                    return 2;
                case UserLevelStatus.Win3Stars:
                    return 3;
                case UserLevelStatus.WinPerfect:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Tests the narrowest band first so the best matching status wins. With the defaults (Goal
        /// 50, steps 1, 2, 5, 10): 51 is perfect, 48 three stars, 46 two stars, 41 one star and 39
        /// a loss.
        /// </summary>
        private UserLevelStatus GetResultStatus(int percent)
        {
            if (this.IsStepValid(percent, this.WinPerfectStep))
            {
                return UserLevelStatus.WinPerfect;
            }

            if (this.IsStepValid(percent, this.Win3StarsStep))
            {
                return UserLevelStatus.Win3Stars;
            }

            if (this.IsStepValid(percent, this.Win2StarsStep))
            {
                return UserLevelStatus.Win2Stars;
            }

            if (this.IsStepValid(percent, this.Win1StarStep))
            {
                return UserLevelStatus.Win1Star;
            }

            return UserLevelStatus.Lose;
        }

        /// <summary>
        /// Inclusive on both ends: with Goal 50 and step 5, every value from 45 through 55 passes.
        /// </summary>
        private bool IsStepValid(int result, int step)
        {
            return result <= this.Goal + step && result >= this.Goal - step;
        }

        /// <summary>
        /// Compares with the level stored by Initialize, so Initialize must have run first; it is
        /// true when SetHintEnabled was last called for this level and ResetHint has not run since.
        /// </summary>
        public bool IsHintAlreadyDisplayed()
        {
            return this.lastHintLevelId == this.levelConfiguration.Id;
        }
    }
}
