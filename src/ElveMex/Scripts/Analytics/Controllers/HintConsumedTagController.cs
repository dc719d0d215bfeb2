/*
 * Logs a Firebase analytics event each time a hint is requested, tagged with the level being
 * played.
 */
using Common.Zenject;
using Configuration.Models;
using Firebase.Analytics;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Game.Stream;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using PluginsAdditions.AdinCubeAdditions.Rx.Helper;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Analytics.Controllers
{
    public class HintConsumedTagController : AbstractController
    {
        [Inject] private IWantToShowHintStream                                       wantToShowHintStream;
        [Inject] private ICurrentPlayingLevelStream<LevelConfigData>            currentPlayingLevelStream;
        
        protected override void InitializeController()
        {
            // WithLatestFrom pairs each hint request with the most recent level. Hint requests
            // that arrive before any level has been emitted are dropped, and the subscription is
            // disposed together with the controller.
            wantToShowHintStream.WithLatestFrom(currentPlayingLevelStream, (_, configuration) => configuration)
                                .Subscribe(configuration =>
                                            {
                                                // The source parameter always describes a rewarded
                                                // video, because the level data carries no source of
                                                // its own.
                                                FirebaseAnalytics.LogEvent("hint_consumed", 
                                                                           new Parameter("level_index", configuration.LevelIndex), 
                                                                           new Parameter("level_id",    configuration.Id),
                                                                           new Parameter("source",      AdHelper.GetParameterString(AdType.RewardedVideo)));
                                            })
                                .AddTo(Disposable);
        }
    }
}
