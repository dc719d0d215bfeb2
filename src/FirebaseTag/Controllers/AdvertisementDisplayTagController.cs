/*
 * Logs "advertisement_display" to Firebase Analytics whenever a banner, interstitial or rewarded
 * video is shown, with both kinds merged into one subscription owned by Disposable. Banner and
 * interstitial events take post_screen from the latest game state. Rewarded events leave
 * post_screen empty and derive video_type from the source info that comes with the show. In the
 * editor no subscription is made.
 */
using Common.Zenject;
using Firebase.Analytics;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using PluginsAdditions.AdinCubeAdditions.Rx.Helper;
using PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded;
using Transitions.Streams;
using Transitions.Models;
using UniRx;
using UnityEngine;
using Zenject;

namespace FirebaseTag.Controllers
{
    public class AdvertisementDisplayTagController<TSourceInfo> : AbstractController
    {
        [Inject]
        private IAdinCubeInterstitialShownStream adinCubeInterstitialShownStream;
        /// <summary>
        /// Carries the source info of each shown rewarded video, which the tag service turns into
        /// the video_type text.
        /// </summary>
        [Inject]
        private IAdinCubeRewardedShownWithInfoStream<TSourceInfo> rewardedShownWithInfoStream;
        [Inject]
        private IAdinCubeBannerShownStream adinCubeBannerShownStream;
        [Inject]
        private IAdinCubeRewardedShownStream adinCubeRewardedShownStream;
        [Inject]
        private ICurrentGameStateStream currentGameStateStream;
        [Inject]
        private IGetFirebaseRewardedTagInfoForAdService<TSourceInfo> getFirebaseRewardedTagInfoForAdService;

        /// <summary>
        /// ad_network is AdHelper.GetLastNetwork for the shown ad's type, read as each event is
        /// built.
        /// </summary>
        protected override void InitializeController()
        {
            if (Application.isEditor)
            {
                return;
            }
            // Banner and interstitial shows are paired with the latest value of
            // currentGameStateStream, so shows that come before the game state's first value are
            // dropped. Rewarded shows do not wait on the game state. Each show produces one event
            // with ad_type, post_screen, video_type and ad_network.
            Observable.Merge(
                new IObservable<Parameter[]>[]
                {
                    Observable.Merge(
                        adinCubeBannerShownStream.Select(_ => AdType.Banner),
                        adinCubeInterstitialShownStream.Select(_ => AdType.Interstitial)
                    ).WithLatestFrom(currentGameStateStream, (type, gameState) => Application.isEditor ? new Parameter[0] : new Parameter[]
                    {
                        new Parameter("ad_type", AdHelper.GetParameterString(type)),
                        new Parameter("post_screen", gameState.ToString()),
                        new Parameter("video_type", string.Empty),
                        new Parameter("ad_network", AdHelper.GetLastNetwork(type)),
                    }),
                    rewardedShownWithInfoStream.Select(sourceInfo => Application.isEditor ? new Parameter[0] : new Parameter[]
                    {
                        new Parameter("ad_type", AdHelper.GetParameterString(AdType.RewardedVideo)),
                        new Parameter("post_screen", string.Empty),
                        new Parameter("video_type", getFirebaseRewardedTagInfoForAdService.GetRewardedVideoTagFromSourceType(sourceInfo)),
                        new Parameter("ad_network", AdHelper.GetLastNetwork(AdType.RewardedVideo)),
                    })
                }
            ).Subscribe(parameters => FirebaseAnalytics.LogEvent("advertisement_display", parameters))
            .AddTo(Disposable);
        }
    }
}
