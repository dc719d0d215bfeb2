/*
 * Logs the Firebase Analytics event "advertisement_display_ended" for shown banners and
 * interstitials and for rewarded videos whose result is not an error. Every event has the same
 * four parameters. Banner and interstitial events fill post_screen from the current game state and
 * leave video_type empty. Rewarded events do the reverse and take video_type from the ad's source
 * info. One merged subscription, owned by Disposable, carries all of them.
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
    public class AdvertisementDisplayEndedTagController<TSourceInfo> : AbstractController
    {
        [Inject]
        private IAdinCubeBannerShownStream adinCubeBannerShownStream;
        [Inject]
        private IAdinCubeInterstitialShownStream adinCubeInterstitialShownStream;
        [Inject]
        private IAdinCubeRewardedResultStream<TSourceInfo> adinCubeRewardedResultStream;
        [Inject]
        private ICurrentGameStateProperty currentGameStateProperty;
        [Inject]
        private IGetFirebaseRewardedTagInfoForAdService<TSourceInfo> getFirebaseRewardedTagInfoForAdService;

        protected override void InitializeController()
        {
            // Returning here means no subscription is made, so nothing is logged while running in
            // the editor.
            if (Application.isEditor)
            {
                return;
            }
            // post_screen is read from the game-state property's value at the moment of each show,
            // so no earlier state change is needed. Rewarded results pass only when ResultType is
            // not Error; error results are logged by the failed-event controller instead.
            // ad_network comes from AdHelper.GetLastNetwork for the ad type, read as each event is
            // built.
            Observable.Merge(
                new IObservable<Parameter[]>[]
                {
                    Observable.Merge(
                        adinCubeBannerShownStream.Select(_ => AdType.Banner),
                        adinCubeInterstitialShownStream.Select(_ => AdType.Interstitial)
                    ).Select(type => new Parameter[]
                    {
                        new Parameter("ad_type", AdHelper.GetParameterString(type)),
                        new Parameter("post_screen", currentGameStateProperty.CurrentGameState.Value.ToString()),
                        new Parameter("video_type", string.Empty),
                        new Parameter("ad_network", AdHelper.GetLastNetwork(type)),
                    }),
                    adinCubeRewardedResultStream.Where(result => result.ResultType != AdinCubeRewardedResultType.Error).Select(infos => new Parameter[]
                    {
                        new Parameter("ad_type", AdHelper.GetParameterString(AdType.RewardedVideo)),
                        new Parameter("post_screen", string.Empty),
                        new Parameter("video_type", getFirebaseRewardedTagInfoForAdService.GetRewardedVideoTagFromSourceType(infos.SourceInfo)),
                        new Parameter("ad_network", AdHelper.GetLastNetwork(AdType.RewardedVideo)),
                    })
                }
                ).Subscribe(parameters => FirebaseAnalytics.LogEvent("advertisement_display_ended", parameters))
                .AddTo(Disposable);
        }
    }
}
