/*
 * Logs "advertisement_display_failed" to Firebase Analytics for banner and interstitial errors and
 * for rewarded results of type Error. Two separate subscriptions handle them, and both last until
 * Disposable is disposed. Each failure is paired with the latest game state. The rewarded event
 * leaves post_screen empty and fills video_type from the ad's source info.
 */
using Common.Zenject;
using Firebase.Analytics;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using PluginsAdditions.AdinCubeAdditions.Rx.Helper;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace FirebaseTag.Controllers
{
    public class AdvertisementDisplayFailedTagController<TSourceInfo> : AbstractController
    {
        [Inject]
        private IAdinCubeBannerErrorStream adinCubeBannerErrorStream;
        [Inject]
        private IAdinCubeInterstitialErrorStream adinCubeInterstitialErrorStream;
        [Inject]
        private IAdinCubeRewardedResultStream<TSourceInfo> adinCubeRewardedResultStream;
        [Inject]
        private ICurrentGameStateStream currentGameStateStream;
        [Inject]
        private IGetFirebaseRewardedTagInfoForAdService<TSourceInfo> getFirebaseRewardedTagInfoForAdService;

        protected override void InitializeController()
        {
            // In the editor the method returns before subscribing, so no failure is logged.
            if (Application.isEditor)
            {
                return;
            }
            // WithLatestFrom emits only after currentGameStateStream has produced a value, so
            // failures before the first game state are dropped. The paired game state is not used
            // in these parameters.
            adinCubeRewardedResultStream.Where(result => result.ResultType == AdinCubeRewardedResultType.Error)
                .WithLatestFrom(currentGameStateStream, (infos, gameState) => new Parameter[]
                {
                    new Parameter("ad_type", AdHelper.GetParameterString(AdType.RewardedVideo)),
                    new Parameter("post_screen", string.Empty),
                    new Parameter("video_type", getFirebaseRewardedTagInfoForAdService.GetRewardedVideoTagFromSourceType(infos.SourceInfo)),
                    new Parameter("ad_network", AdHelper.GetLastNetwork(AdType.RewardedVideo)),
                }).Subscribe(parameters => FirebaseAnalytics.LogEvent("advertisement_display_failed", parameters))
                .AddTo(Disposable);
            // Banner and interstitial errors share one pipeline. The ad type chosen here sets
            // ad_type and ad_network, and post_screen is the game state's ToString.
            Observable.Merge(
                    adinCubeBannerErrorStream.Select(_ => AdType.Banner),
                    adinCubeInterstitialErrorStream.Select(_ => AdType.Interstitial))
                .WithLatestFrom(currentGameStateStream, (type, gameState) => new Parameter[]
                {
                    new Parameter("ad_type", AdHelper.GetParameterString(type)),
                    new Parameter("post_screen", gameState.ToString()),
                    new Parameter("video_type", string.Empty),
                    new Parameter("ad_network", AdHelper.GetLastNetwork(type)),
                }).Subscribe(parameters => FirebaseAnalytics.LogEvent("advertisement_display_failed", parameters))
                .AddTo(Disposable);
        }
    }
}
