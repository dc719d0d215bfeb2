/*
 * Plays an animated hint that marks a position on a shape: a line grows and bounces to a height
 * scaled from the given position, then a character and an arrow pop in with sound. Initialize
 * resets every animated element and shows the hint button. DisplayPercent then builds one DOTween
 * sequence whose start times are running sums of animationDurations, using GetArrowPosition to
 * place the arrow and character. While the sequence runs, manual game state changes are blocked
 * and a click interceptor is shown, and both are undone when the sequence is killed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Transitions.Controllers;
using Transitions.Streams;
using Zenject;

namespace ElveMex.Scripts.Game.Components
{
    public class HintScript : MonoBehaviour
    {
        [SerializeField] private RectTransform hintLine1Transform;
        [SerializeField] private RectTransform hintLine2Transform;
        [SerializeField] private RectTransform elveMexTransform;
        [SerializeField] private RectTransform arrowTransform;
        [SerializeField] private CanvasGroup hintLine1Image;
        [SerializeField] private CanvasGroup hintLine2Image;
        [SerializeField] private CanvasGroup elveMexImage;
        [SerializeField] private CanvasGroup arrowImage;
        [SerializeField] private RectTransform parentShapeImage;
        [SerializeField] public AudioSource[] audios;

        /// <summary>
        /// Needs at least ten entries, since indexes 0 to 9 are read. Entry i is the length of step
        /// i and also a term in every later start time.
        /// </summary>
        [SerializeField] private float[] animationDurations;
        [Inject(Id = "HintButton")] private Button button;
        [Inject(Id = "HintText")] private TextMeshProUGUI hintText;
        [Inject(Id = "ClickInterceptor")] private RectTransform clickInterceptor;
        [Inject] private IAllowManualGameStateChangeController allowManualGameStateChangeController;

        public void Initialize()
        {
            hintLine1Image.alpha = 0;
            hintLine2Image.alpha = 0;
            elveMexImage.alpha = 0;
            arrowImage.alpha = 0;

            arrowTransform.localScale = Vector3.zero;
            // The character starts tilted 30 degrees, and DisplayPercent rotates it back to 0.
            elveMexTransform.localRotation = Quaternion.Euler(0, 0, 30);
            elveMexTransform.localScale = Vector3.zero;
            hintLine2Transform.localScale = Vector3.one;
            hintLine1Transform.anchoredPosition = Vector2.zero;
            // Vector3.up gives an x scale of 0, so the first line starts collapsed and
            // DisplayPercent grows it to full width with DOScaleX.
            hintLine1Transform.localScale = Vector3.up;
            button.gameObject.SetActive(true);
            button.enabled = true;
            hintText.gameObject.SetActive(true);
            clickInterceptor.gameObject.SetActive(false);
        }

        public void DisplayPercent(int percent, int position)
        {
            // Blocks manual state changes until the sequence's OnKill callback allows them again.
            allowManualGameStateChangeController.SetAllowChange(false);
            // Maps position from a 1022-unit range to the shape's real height. For example,
            // position 511 on an 800-high shape gives 511 * 800 / 1022 = 400.
            float posPer = position * parentShapeImage.rect.height / 1022;
            Vector3 arrowScale = GetArrowPosition(posPer);

            hintLine1Image.alpha = 1;
            hintLine2Image.alpha = 1;
            elveMexImage.alpha = 1;
            arrowImage.alpha = 1;

            button.gameObject.SetActive(false);
            hintText.gameObject.SetActive(false);
            clickInterceptor.gameObject.SetActive(true);

            // Start times are cumulative. With every duration 0.2, the four Y moves begin at 0.2,
            // 0.4, 0.6 and 0.8. The sound fades from 1.0 and stops at 2.0, and the final group of
            // five tweens starts together at 1.2.
            DOTween.Sequence()
                .Insert(0, hintLine1Transform.DOScaleX(1, animationDurations[0]))
                .InsertCallback(GetAnimationStart(0), () =>
                {
                    audios[0].volume = 1;
                    audios[0].Play();
                })
                .Insert(GetAnimationStart(0), hintLine1Transform.DOAnchorPosY(posPer * 1.1f, animationDurations[1]))
                .Insert(GetAnimationStart(1), hintLine1Transform.DOAnchorPosY(posPer * 0.9f, animationDurations[2]))
                .Insert(GetAnimationStart(2), hintLine1Transform.DOAnchorPosY(posPer * 1.05f, animationDurations[3]))
                .Insert(GetAnimationStart(3), hintLine1Transform.DOAnchorPosY(posPer * 1, animationDurations[4]))
                .Insert(GetAnimationStart(4), audios[0].DOFade(0, 1))
                .InsertCallback(GetAnimationStart(4) + 1, () => audios[0].Stop())
                .InsertCallback(GetAnimationStart(5), () => audios[1].Play())
                .Insert(GetAnimationStart(5), hintLine2Transform.DOScale(2, animationDurations[5]))
                .Insert(GetAnimationStart(5), hintLine2Image.DOFade(0, animationDurations[6]))
                .Insert(GetAnimationStart(5), elveMexTransform.DOScale(1, animationDurations[7]).SetEase(Ease.OutElastic))
                .Insert(GetAnimationStart(5), elveMexTransform.DOLocalRotate(new Vector3(0, 0, 0), animationDurations[8]))
                .Insert(GetAnimationStart(5), arrowTransform.DOScale(arrowScale, animationDurations[9]))
                .Play()
                .OnKill(() =>
                {
                    // Runs when the sequence is killed, which under DOTween's default auto-kill
                    // happens on completion. It hides the interceptor and re-enables state
                    // changes.
                    clickInterceptor.gameObject.SetActive(false);
                    allowManualGameStateChangeController.SetAllowChange(true);
                });
        }

        /// <summary>
        /// Returns the sum of animationDurations[0] through animationDurations[index], inclusive,
        /// which is the time step index ends. index must be below the array length.
        /// </summary>
        private float GetAnimationStart(int index)
        {
            float animationStart = 0;
            for (var i = 0; i <= index; i++)
            {
                animationStart += animationDurations[i];
            }

            return animationStart;
        }

        /// <summary>
        /// Positions the arrow and character as a side effect and returns the scale the arrow is
        /// tweened to. Each one keeps its own rect.x as the x coordinate.
        /// </summary>
        private Vector3 GetArrowPosition(float linePos)
        {
            // With height 800 and linePos 300, both elements get y = 400 + 300 = 700 and scale
            // (1,1,1). With linePos 500, the second branch gives y = 500 - 400 = 100 and a
            // Y-flipped scale of (1,-1,1).
            if (linePos <= parentShapeImage.rect.height / 2)
            {
                arrowTransform.anchoredPosition = new Vector2(arrowTransform.rect.x,
                    parentShapeImage.rect.height / 2 + linePos);
                elveMexTransform.anchoredPosition = new Vector2(elveMexTransform.rect.x,
                    parentShapeImage.rect.height / 2 + linePos);
                return new Vector3(1, 1, 1);
            }

            arrowTransform.anchoredPosition = new Vector2(arrowTransform.rect.x,
                linePos - parentShapeImage.rect.height / 2);
            elveMexTransform.anchoredPosition = new Vector2(elveMexTransform.rect.x,
                linePos - parentShapeImage.rect.height / 2);
            return new Vector3(1, -1, 1);
        }
    }
}
