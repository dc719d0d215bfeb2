/*
 * Keeps the game's sound effect sources in step with ads and with the sound effects preference,
 * and plays click sounds for bound buttons. Four groups of sources are handled alike: the main sfx
 * AudioSource, the shape filler's fill and prefill sources, and every audio in the hint script.
 * All of them go silent when an ad is requested, and after any ad result they return to the stored
 * preference. The toggle stream sets the main source from the toggle's own value, but the other
 * sources from the stored preference. Button clicks play through the main source, so whatever
 * disables it also mutes the clicks.
 */
using System.Linq;
using Common.Collections;
using Common.Component;
using Common.Zenject;
using ElveMex.Scripts.Ad.Model;
using ElveMex.Scripts.Game.Components;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace ElveMex.Scripts.UserPreferences.Controllers
{
  public class SoundEffectsAudioSourceController : AbstractController
  {
    #region Properties
    [Zenject.Inject(Id = "Game/MainSoundEffectsAudioSource")]
    private AudioSource audioSource;
    [Zenject.Inject(Id = "ButtonSfxRoot")]
    private SoundManagerScript soundManagerScript;
    [Zenject.Inject(Id = "ShapeFiller")]
    private ShapeFillerScript shapeFillerScript;
    [Zenject.Inject(Id = "HintRoot")]
    private HintScript hintScript;
    [Zenject.Inject]
    private IObservable<User.Controllers.SoundEffectsEnabled> soundEffectsToggledStream;
    [Zenject.Inject]
    private User.Controllers.IUserAccountAndPreferencesController
      userAccountAndPreferencesController;
    [Zenject.Inject]
    private IWantToShowInterstitialStream wantToShowInterstitialStream;
    [Zenject.Inject]
    private IWantToShowRewardedStream<RewardedAdSourceType> wantToShowRewardedStream;
    [Zenject.Inject]
    private IAdinCubeRewardedResultStream<RewardedAdSourceType> adinCubeRewardedResultStream;
    [Zenject.Inject]
    private IAdinCubeInterstitialResultStream adinCubeInterstitialResultStream;
    #endregion

    protected override void InitializeController()
    {
      // Both ad requests merge into one trigger. All four groups are disabled together so that no
      // effect plays over the ad.
      Observable.Merge(this.wantToShowInterstitialStream,
          this.wantToShowRewardedStream.AsUnitObservable())
        .Subscribe(_ =>
        {
          this.audioSource.enabled = false;
          this.shapeFillerScript.fillSfx.enabled = false;
          this.shapeFillerScript.prefillSfx.enabled = false;
          this.hintScript.audios.ForEach(audio => audio.enabled = false);
        })
        .AddTo(this.Disposable);
      // Every source is reset from the same stored preference after a rewarded or interstitial
      // result of any outcome. With sound effects enabled, all of them turn back on.
      Observable.Merge(this.adinCubeRewardedResultStream.AsUnitObservable(),
          this.adinCubeInterstitialResultStream.AsUnitObservable())
        .Subscribe(_ =>
        {
          this.audioSource.enabled = this.userAccountAndPreferencesController.SoundEffectsEnabled
            .Value.Enabled;
          this.shapeFillerScript.fillSfx.enabled = this.userAccountAndPreferencesController
            .SoundEffectsEnabled.Value.Enabled;
          this.shapeFillerScript.prefillSfx.enabled = this.userAccountAndPreferencesController
            .SoundEffectsEnabled.Value.Enabled;
          this.hintScript.audios.ForEach(audio => audio.enabled = this
            .userAccountAndPreferencesController.SoundEffectsEnabled.Value.Enabled);
        })
        .AddTo(this.Disposable);
      // Only the main source uses toggled.Enabled. The fill, prefill and hint sources read the
      // stored preference, so they match the toggle only when that preference has already been
      // updated by the time this runs.
      this.soundEffectsToggledStream.Subscribe(toggled =>
      {
        this.audioSource.enabled = toggled.Enabled;
        this.shapeFillerScript.fillSfx.enabled = this.userAccountAndPreferencesController
          .SoundEffectsEnabled.Value.Enabled;
        this.shapeFillerScript.prefillSfx.enabled = this.userAccountAndPreferencesController
          .SoundEffectsEnabled.Value.Enabled;
        this.hintScript.audios.ForEach(audio => audio.enabled = this
          .userAccountAndPreferencesController.SoundEffectsEnabled.Value.Enabled);
      }).AddTo(this.Disposable);
      // Subscriptions are made once, for the bindings present when the controller initializes.
      // Each binding's buttons are merged, so a click on any one of them plays that binding's
      // sound.
      foreach (var bind in this.soundManagerScript.SfxBindings)
      {
        // Each loop pass captures its own bind, so a click on a button plays the sound from its
        // own binding and not the sound of the last binding in the list.
        Observable.Merge(bind.Buttons.Select(x => x.OnClickAsObservable()))
          .Subscribe(_ => this.audioSource.PlayOneShot(bind.AudioSource))
          .AddTo(this.Disposable);
      }
    }
  }
}
