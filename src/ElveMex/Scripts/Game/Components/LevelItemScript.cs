/*
 * Renders one level tile, switching sprites, colors, cup and star visibility and animations
 * according to the level's saved state. Callers pick one public setter per tile: SetLocked,
 * SetStarted, SetCompleted, SetPerfect or SetCurrentLevel. All of them except SetLocked go through
 * DisplayLevel, which maps a UserLevelStatus to images taken from the injected LevelImageConfig.
 * Two kinds of animation share the tile: looping shiny effects on background, cup and stars for a
 * perfect level, and a looping DOTween scale pulse for the current level, held in
 * currentLevelSequence. Most paths stop or kill whatever the previous state started before
 * applying their own, but the WinPerfect branch of DisplayLevel leaves animations to the caller.
 */
namespace ElveMex.Scripts.Game.Components
{
    using System.Linq;
    using Common.Collections;
    using Common.Component;
    using Common.Zenject;
    using Configuration;
    using global::Configuration.Models;
    using DG.Tweening;
    using ElveMex.Configuration;
    using Plugins.ShinyEffectForUGUI;
    using ElveMex.Scripts.Game.Models;
    using Transitions.Models;
    using User.Models;
    using UnityEngine;
    using UnityEngine.UI;
    using Zenject;

    public class LevelItemScript : MonoBehaviour
    {
        public GameObject LevelRoot;

        public Button Button;

        public Image CupImage;

        public Image BackgroundImage;

        public Image SubBackgroundImage;

        public Image IsCurrentLevelImage;

        /// <summary>
        /// Star1 to Star3 are shown cumulatively: one for Win1Star, two for Win2Stars, and all
        /// three for Win3Stars and WinPerfect.
        /// </summary>
        public Image Star1Image;

        public Image Star2Image;

        public Image Star3Image;

        public Image LevelImage;

        public ShinyEffectForUGUI ShinyEffectBackground;

        public ShinyEffectForUGUI ShinyEffectCup;

        public ShinyEffectForUGUI[] ShinyEffectStars;

        /// <summary>
        /// These five inspector values feed only the PlayLoop calls of SetPerfectLevelAnimation,
        /// and the three delay fields offset background, cup and stars from one another.
        /// </summary>
        [SerializeField]
        private float timeShinyAnimation;

        [SerializeField]
        private float loopShinyAnimation;

        [SerializeField]
        private float delayStarsShinyAnimation;

        [SerializeField]
        private float delayBackgroundShinyAnimation;

        [SerializeField]
        private float delayCupShinyAnimation;

        /// <summary>
        /// Supplies every sprite, material and fixed color the tile uses; LevelImages is indexed by
        /// the 1-based level index minus one.
        /// </summary>
        [Inject]
        private LevelImageConfig config;

        /// <summary>
        /// Non-null only while the current-level pulse exists; SetPerfectLevelAnimation and
        /// DisableAnimation kill and clear it so no stale tween keeps scaling the tile.
        /// </summary>
        private Sequence currentLevelSequence;

        /// <summary>
        /// Stops the perfect-level shine before starting the pulse, so a tile that was perfect does
        /// not show both effects. It does not kill an earlier pulse itself; SetCurrentLevel relies
        /// on DisplayLevel's Lose branch having done that already.
        /// </summary>
        private void SetCurrentLevelAnimation()
        {
            this.ShinyEffectBackground.Stop();

            this.ShinyEffectCup.Stop();

            this.ShinyEffectStars.ForEach(effect =>
            {
                effect.Stop();
            });

            this.PlayCurrentLevelAnimation();
        }

        /// <summary>
        /// Starts looping shine on background, cup and every star in unscaled time, so it keeps
        /// running while Time.timeScale is zero, and kills any current-level pulse.
        /// </summary>
        private void SetPerfectLevelAnimation()
        {
            this.ShinyEffectBackground.PlayLoop(this.timeShinyAnimation, this.loopShinyAnimation, this.delayBackgroundShinyAnimation, AnimatorUpdateMode.UnscaledTime);

            this.ShinyEffectCup.PlayLoop(this.timeShinyAnimation, this.loopShinyAnimation, this.delayCupShinyAnimation, AnimatorUpdateMode.UnscaledTime);

            // Each star waits the star delay times its 1-based position, so the stars shine in
            // order; with a delay of 0.2 the three stars start after 0.2, 0.4 and 0.6.
            this.ShinyEffectStars.For((effect, i) =>
            {
                effect.PlayLoop(this.timeShinyAnimation, this.loopShinyAnimation, this.delayStarsShinyAnimation * (i + 1), AnimatorUpdateMode.UnscaledTime);
            });

            if (this.currentLevelSequence != null)
            {
                this.currentLevelSequence.Kill();
                this.currentLevelSequence = null;
            }
        }

        /// <summary>
        /// Returns the tile to a static look; the null check and reset make repeated calls harmless
        /// when no pulse exists.
        /// </summary>
        private void DisableAnimation()
        {
            this.ShinyEffectBackground.Stop();

            this.ShinyEffectCup.Stop();

            this.ShinyEffectStars.ForEach(effect =>
            {
                effect.Stop();
            });

            if (this.currentLevelSequence != null)
            {
                this.currentLevelSequence.Kill();
                this.currentLevelSequence = null;
            }
        }

        /// <summary>
        /// Builds a squash-and-bounce pulse in which background and LevelImage scale through
        /// 0.8/0.94, 1.1, 0.9 and back to 1.0 over 0.23 + 0.13 + 0.12 + 0.12 = 0.60 s, then hold
        /// for 1.5 s, so each loop lasts 2.1 s. Append chains the steps one after another, Join
        /// runs each LevelImage tween alongside the preceding background tween, and SetLoops(-1)
        /// repeats the pulse until it is killed.
        /// </summary>
        private void PlayCurrentLevelAnimation()
        {
            this.currentLevelSequence =
                (
                    DOTween
                      .Sequence()
                      .Append(this.BackgroundImage.transform.DOScale(0.8f, 0.23f))
                      .Join(this.LevelImage.transform.DOScale(0.94f, 0.23f))
                      .Append(this.BackgroundImage.transform.DOScale(1.1f, 0.13f))
                      .Join(this.LevelImage.transform.DOScale(1.1f, 0.13f))
                      .Append(this.BackgroundImage.transform.DOScale(0.9f, 0.12f))
                      .Join(this.LevelImage.transform.DOScale(0.9f, 0.12f))
                      .Append(this.BackgroundImage.transform.DOScale(1.0f, 0.12f))
                      .Join(this.LevelImage.transform.DOScale(1.0f, 0.12f))
                      .AppendInterval(1.5f)
                      .Play()
                )
               .SetLoops(-1);
        }

        /// <summary>
        /// Shows a locked tile: no cup or stars, locked sprites, and both backgrounds faded to
        /// config.LockedAlpha, with the passed color tinting only the sub-background. The level
        /// image returns to StandardMaterial, undoing the material SetCurrentLevel may have set.
        /// </summary>
        public void SetLocked(Color32 color)
        {
            this.CupImage.enabled = false;
            this.Star1Image.enabled = false;
            this.Star2Image.enabled = false;
            this.Star3Image.enabled = false;
            this.DisableAnimation();

            this.BackgroundImage.sprite = this.config.LockedBackground;
            this.BackgroundImage.color = new Color32(255, 255, 255, this.config.LockedAlpha);

            this.SubBackgroundImage.sprite = this.config.LockedSubBackground;
            this.SubBackgroundImage.color = color.GetColorWithCustomAlpha(this.config.LockedAlpha);
            this.IsCurrentLevelImage.enabled = false;

            this.LevelImage.material = this.config.StandardMaterial;
            this.LevelImage.sprite = this.config.LockedImage;
            this.LevelImage.color = Color.white;
        }

        /// <summary>
        /// SetCompleted and SetStarted behave identically: the saved LevelStatus alone chooses the
        /// look, and the color is only the category tint.
        /// </summary>
        public void SetCompleted(ILevelConfiguration<LevelConfigData> configuration, LevelSaveData<float> saveData, Color32 color)
        {
            this.DisplayLevel(saveData.LevelStatus, color, configuration.LevelIndex);
        }

        /// <summary>
        /// Ignores any category color and uses PerfectBackgroundColor. The WinPerfect branch of
        /// DisplayLevel leaves animations untouched, so the shine started next is what stays
        /// running.
        /// </summary>
        public void SetPerfect(ILevelConfiguration<LevelConfigData> configuration, LevelSaveData<float> saveData)
        {
            this.DisplayLevel(saveData.LevelStatus, this.config.PerfectBackgroundColor, configuration.LevelIndex);
            this.SetPerfectLevelAnimation();
        }

        public void SetStarted(ILevelConfiguration<LevelConfigData> configuration, LevelSaveData<float> saveData, Color32 color)
        {
            this.DisplayLevel(saveData.LevelStatus, color, configuration.LevelIndex);
        }

        /// <summary>
        /// Draws the tile as an unplayed level through the Lose branch, which also enables
        /// IsCurrentLevelImage and kills any earlier pulse. It then swaps in CurrentLevelMaterial
        /// with the 1-star texture and starts the pulse. The override must come after DisplayLevel,
        /// because that branch resets the material to StandardMaterial.
        /// </summary>
        public void SetCurrentLevel(ILevelConfiguration<LevelConfigData> configuration, Color32 color)
        {
            this.DisplayLevel(UserLevelStatus.Lose, color, configuration.LevelIndex);
            this.LevelImage.material = this.config.CurrentLevelMaterial;
            this.LevelImage.sprite = this.config.LevelImages[configuration.LevelIndex - 1].Win1StarTexture;
            // materialForRendering is the material the Image actually draws with, so the category
            // tint goes to the shader rather than to the Image's vertex color.
            this.LevelImage.materialForRendering.color = color;
            this.SetCurrentLevelAnimation();
        }

        /// <summary>
        /// Maps a saved status to the tile's look. levelIndex is 1-based: level 1 reads
        /// LevelImages[0], and 0 or a value past the array throws. A status not listed here leaves
        /// the tile unchanged.
        /// </summary>
        private void DisplayLevel(UserLevelStatus levelStatus, Color32 categoryColor, int levelIndex)
        {
            switch (levelStatus)
            {
                // Lose also serves the unplayed current level: locked sprites at full opacity, a
                // category-tinted sub-background and the current-level marker shown.
                case UserLevelStatus.Lose:
                    this.CupImage.enabled = false;
                    this.Star1Image.enabled = false;
                    this.Star2Image.enabled = false;
                    this.Star3Image.enabled = false;

                    this.BackgroundImage.sprite = this.config.LockedBackground;
                    this.BackgroundImage.color = Color.white;

                    this.SubBackgroundImage.sprite = this.config.LockedSubBackground;
                    this.SubBackgroundImage.color = categoryColor;
                    this.IsCurrentLevelImage.enabled = true;

                    this.LevelImage.material = this.config.StandardMaterial;
                    this.LevelImage.sprite = this.config.LevelImages[levelIndex - 1].Win1StarTexture;
                    this.LevelImage.color = Color.white;
                    this.DisableAnimation();
                    break;

                case UserLevelStatus.Win1Star:
                    this.CupImage.enabled = false;
                    this.Star1Image.enabled = true;
                    this.Star2Image.enabled = false;
                    this.Star3Image.enabled = false;

                    this.LevelImage.material = this.config.StandardMaterial;
                    this.LevelImage.sprite = this.config.LevelImages[levelIndex - 1].Win1StarTexture;
                    this.LevelImage.color = categoryColor;

                    this.BackgroundImage.sprite = this.config.UnlockedBackground;
                    this.BackgroundImage.color = categoryColor;

                    this.SubBackgroundImage.sprite = this.config.UnlockedSubBackground;
                    this.SubBackgroundImage.color = categoryColor;
                    this.DisableAnimation();
                    this.IsCurrentLevelImage.enabled = false;
                    break;

                case UserLevelStatus.Win2Stars:
                    this.CupImage.enabled = false;
                    this.Star1Image.enabled = true;
                    this.Star2Image.enabled = true;
                    this.Star3Image.enabled = false;

                    this.LevelImage.material = this.config.StandardMaterial;
                    this.LevelImage.sprite = this.config.LevelImages[levelIndex - 1].Win2StarTexture;
                    this.LevelImage.color = Color.white;

                    this.BackgroundImage.sprite = this.config.UnlockedBackground;
                    this.BackgroundImage.color = categoryColor;

                    this.SubBackgroundImage.sprite = this.config.UnlockedSubBackground;
                    this.SubBackgroundImage.color = categoryColor;

                    this.DisableAnimation();
                    this.IsCurrentLevelImage.enabled = false;
                    break;

                case UserLevelStatus.Win3Stars:
                    this.CupImage.enabled = false;
                    this.Star1Image.enabled = true;
                    this.Star2Image.enabled = true;
                    this.Star3Image.enabled = true;

                    this.LevelImage.material = this.config.StandardMaterial;
                    this.LevelImage.sprite = this.config.LevelImages[levelIndex - 1].Win3StarTexture;
                    this.LevelImage.color = Color.white;

                    this.BackgroundImage.sprite = this.config.UnlockedBackground;
                    this.BackgroundImage.color = categoryColor;

                    this.SubBackgroundImage.sprite = this.config.UnlockedSubBackground;
                    this.SubBackgroundImage.color = categoryColor;
                    this.DisableAnimation();
                    this.IsCurrentLevelImage.enabled = false;
                    break;

                // The only branch that shows the cup, the only one that uses fixed perfect colors
                // instead of categoryColor, and the only one that does not touch animations,
                // leaving the shine to the caller.
                case UserLevelStatus.WinPerfect:
                    this.CupImage.enabled = true;
                    this.Star1Image.enabled = true;
                    this.Star2Image.enabled = true;
                    this.Star3Image.enabled = true;

                    this.LevelImage.material = this.config.StandardMaterial;
                    this.LevelImage.sprite = this.config.LevelImages[levelIndex - 1].WinPerfectTexture;
                    this.LevelImage.color = Color.white;

                    this.BackgroundImage.sprite = this.config.PerfectBackground;
                    this.BackgroundImage.color = this.config.PerfectBackgroundColor;

                    this.SubBackgroundImage.sprite = this.config.PerfectSubBackground;
                    this.SubBackgroundImage.color = this.config.PerfectSubBackgroundColor;
                    this.IsCurrentLevelImage.enabled = false;
                    break;
            }
        }
    }
}
