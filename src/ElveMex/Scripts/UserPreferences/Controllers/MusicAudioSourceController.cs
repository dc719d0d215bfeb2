/*
 * Keeps the main music AudioSource in step with ads and with the music preference. The source is
 * switched off as soon as an interstitial or rewarded ad is requested. When either kind of ad
 * reports a result, the source is switched back on only if the stored music preference allows it.
 * Toggling music in between sets the source straight from the toggle's value.
 */
using Common.Zenject;
using UniRx;
using UnityEngine;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using ElveMex.Scripts.Ad.Model;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;

namespace ElveMex.Scripts.UserPreferences.Controllers
{
  public class MusicAudioSourceController : AbstractController
  {
    #region Properties
    [Zenject.Inject(Id = "Game/MainMusicAudioSource")]
    private AudioSource audioSource;
    [Zenject.Inject]
    private IObservable<User.Controllers.MusicEnabled> musicToggledStream;
    [Zenject.Inject]
    private User.Controllers.IUserAccountAndPreferencesController userAccountAndPreferencesController;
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
      // Turning the source off at the request, before any result, silences music for the whole ad.
      Observable.Merge(this.wantToShowInterstitialStream,
          this.wantToShowRewardedStream.AsUnitObservable())
        .Subscribe(_ => this.audioSource.enabled = false)
        .AddTo(this.Disposable);
      // Any result counts here, whatever its source or outcome. For example, a skipped rewarded ad
      // with music disabled leaves the source off.
      Observable.Merge(this.adinCubeRewardedResultStream.AsUnitObservable(),
          this.adinCubeInterstitialResultStream.AsUnitObservable())
        .Subscribe(_ => this.audioSource.enabled = this.userAccountAndPreferencesController
          .MusicEnabled.Value.Enabled)
        .AddTo(this.Disposable);
      // Every subscription here is added to Disposable, so it lives only as long as that
      // disposable does.
      this.musicToggledStream.Subscribe(toggled => this.audioSource.enabled = toggled.Enabled)
        .AddTo(this.Disposable);
    }
  }
}
