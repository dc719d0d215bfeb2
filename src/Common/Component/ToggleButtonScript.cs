/*
 * Turns a button into an animated on/off switch. Each click plays switchClip when the AudioSource
 * is enabled and flips ToggleValue. A DOTween sequence then tweens the background and knob colours
 * and slides buttonTransform to the matching side. SetNewStatus lets other code set the state the
 * same way, and Dispose releases the click subscription made in Awake.
 */
using System;
using Localization.Contracts;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using Zenject;

namespace Common.Component
{
    public class ToggleButtonScript : MonoBehaviour, IDisposable
    {
        [Inject]
        private ILocalizationManager localizationManager;

        private readonly CompositeDisposable disposable = new CompositeDisposable();

        [SerializeField]
        private Color onButtonColor;

        [SerializeField]
        private Color offButtonColor;

        [SerializeField]
        private Color onBackgroundColor;

        [SerializeField]
        private Color offBackgroundColor;

        [SerializeField]
        PolygonRoundCorner backgroundImage;

        [SerializeField]
        private PolygonRoundCorner buttonImage;

        [SerializeField]
        private RectTransform buttonTransform;

        [SerializeField]
        public Button mainButton;

        [SerializeField]
        private RectTransform mainTransform;

        [SerializeField]
        private AudioClip switchClip;

        [SerializeField]
        private AudioSource audioSource;

        private const float ButtonSize = 40;

        [SerializeField]
        private float animationDuration = 0.5f;

        /// <summary>
        /// Written before the animation starts, so subscribers see the new state at once. As a
        /// UniRx ReactiveProperty, it notifies only when the value actually changes.
        /// </summary>
        public IReactiveProperty<bool> ToggleValue = new ReactiveProperty<bool>();

        private void Awake()
        {
            mainButton.OnClickAsObservable().Subscribe(_ => OnButtonClick()).AddTo(disposable);
        }

        private void OnButtonClick()
        {
            if (audioSource != null && audioSource.enabled)
            {
                audioSource.PlayOneShot(switchClip);
            }
            SetNewStatus(!ToggleValue.Value);
        }


        private void SetOn()
        {
            // The knob travels to plus or minus half the track width less 20, e.g. a 200-wide
            // mainTransform puts it at x = 80 or -80.
            float width = mainTransform.rect.width / 2 - 20;
            this.ToggleValue.Value = true;
            Sequence sequence = DOTween.Sequence();
            // Join makes the three tweens run together for animationDuration. The colour tweens
            // act on the PolygonRoundCorner color, which that graphic draws only when its ColorUp
            // and ColorDown match.
            sequence.Join(backgroundImage.DOColor(onBackgroundColor, animationDuration)).Join(buttonImage.DOColor(onButtonColor, animationDuration)).Join(buttonTransform.DOAnchorPosX(width, animationDuration)).SetAutoKill(true).Play();
        }

        private void SetOff()
        {
            float width = mainTransform.rect.width / 2 - 20;
            this.ToggleValue.Value = false;
            Sequence sequence = DOTween.Sequence();
            sequence.Join(backgroundImage.DOColor(offBackgroundColor, animationDuration)).Join(buttonImage.DOColor(offButtonColor, animationDuration)).Join(buttonTransform.DOAnchorPosX(-width, animationDuration)).SetAutoKill(true).Play();
        }

        public void SetNewStatus(bool enable)
        {
            if (enable)
            {
                SetOn();
            }
            else
            {
                SetOff();
            }
        }

        public void Dispose()
        {
            if (this.disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
