using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using com.adjust.sdk;
using Common.Adjust.Contracts;
using Configuration.Controllers;
using Configuration.Services;
using ElveMex.Scripts.Configuration.Controllers;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using Host;
using Transitions.Models;
using UnityEngine;
using User.Controllers;
using Xunit;

namespace Game.Tests
{
    // Jobs 17 to 19: the remote config read from the server's replacement, the Firebase analytics and Adjust.
    public class AnalyticsTests : IDisposable
    {
        /// <summary>
        /// ObscuredPrefs keys of the two stored totals; the milestone theory seeds them and the ad
        /// theory reads the second.
        /// </summary>
        private const string GamesKey = "adjust_total_game_started_count";
        private const string AdsKey = "adjust_total_full_screen_reward_count";
        private readonly string data = TestPaths.NewDataDir();
        /// <summary>
        /// Captured when the test's instance is made, before any theory changes them, so Dispose
        /// can put them back for later tests.
        /// </summary>
        private readonly string identifier = Application.identifier;
        private readonly string version = Application.version;
        private GameHost game;

        public void Dispose()
        {
            game?.Dispose();
            Application.identifier = identifier;
            Application.version = version;
        }

        // Starts with the given replacement of the remote config server (null: a file that does not exist).
        private void Start(string remoteConfig = "{}")
        {
            // The path is always set on the replacement; with null no file is written, so the
            // fetch finds none.
            var file = Path.Combine(data, "remote.json");
            Directory.CreateDirectory(data);
            if (remoteConfig != null)
            {
                File.WriteAllText(file, remoteConfig);
            }

            FirebaseRemoteConfig.ReplacementFilePath = file;
            game = GameHost.Start(data);
        }

        private T Resolve<T>() => game.Container.Resolve<T>();

        // Consent, then the first level, then a hint bought with a rewarded ad that ends as outcome says.
        private void WatchHintAd(AdinCube.ShowOutcome outcome = AdinCube.ShowOutcome.Completed)
        {
            Assert.Empty(game.Tap("ContentPopup/Ok"));
            Assert.Empty(game.Tap("Splash/PlayButton"));
            Assert.Empty(game.Tap("HintButton"));
            AdinCube.Rewarded.NextShowOutcome = outcome;
            Assert.Empty(game.Tap("ContentPopup/Ok"));
            // The extra 2.5 s after the show gives the rewarded flow time to log its ad events.
            EngineLoop.TickFor(AdinCube.ShowDuration + 2.5f);
        }

        [Fact]
        public void TheRemoteConfigIsFetchedFromTheReplacementAndHandedOn()
        {
            Start("{\"Target_Application_Version\": \"1.0\", \"ad_banner_enabled\": true, \"bonus_count\": 7}");

            // The replacement's true reaches the default namespace only; reading the offline
            // namespace still gives false.
            Assert.Equal("false", FirebaseRemoteConfig.GetValue("ad_banner_enabled", "offline_defaults").StringValue);
            var service = Resolve<IConfigurationService>();
            // The controller hands on the same service instance that the container gives out, not
            // a copy.
            Assert.Same(service, Resolve<IConfigurationController>().ConfigurationService.Value);
            Assert.Equal(7, service.GetLongValue("bonus_count"));
            Assert.True(Resolve<IAdConfigurationController>().BannerEnabled);
            Assert.True(AdinCube.Banner.IsShown);
        }

        [Theory]
        [InlineData("{\"ad_banner_enabled\": true, \"offline_defaults\": {\"ad_banner_enabled\": false}}", false)]
        [InlineData("{\"ad_banner_enabled\": false, \"offline_defaults\": {\"ad_banner_enabled\": true}}", true)]
        [InlineData("{\"Target_Application_Version\": \"0.9\", \"ad_banner_enabled\": true}", false)]
        [InlineData("{\"Target_Application_Version\": \"1.0\", \"ad_banner_enabled\": true}", true)]
        [InlineData("{\"Target_Application_Version\": \"1.1\", \"ad_banner_enabled\": false, \"offline_defaults\": {\"ad_banner_enabled\": true}}", false)]
        [InlineData(null, false)]
        [InlineData("{\"Target_Application_Version\": \"1.10\", \"ad_banner_enabled\": true}", true, "1.9")]
        public void TheOfflineNamespaceIsReadUnlessTheTargetVersionReachesTheAppVersion(string remoteConfig, bool banner, string appVersion = "1.0")
        {
            Application.version = appVersion;
            Start(remoteConfig);

            // Even with no replacement file at all the game reaches the splash screen.
            Assert.Equal(GameState.SplashReady, game.State);
            Assert.Equal(banner, Resolve<IAdConfigurationController>().BannerEnabled);
            Assert.Equal(banner, AdinCube.Banner.IsShown);
        }

        [Fact]
        public void UserPropertiesAndEachPlayedLevelAreLoggedToFirebase()
        {
            Start();
            Assert.Empty(game.Tap("ContentPopup/Ok"));
            Assert.Empty(game.Tap("Splash/PlayButton"));
            // A 2.0 s hold on level 1 ends at 50 %, which is why the game_ended event below reads
            // WinPerfect and "50".
            Assert.Empty(game.Hold(2.0f));

            Assert.Equal(Resolve<IUserAccountAndPreferencesController>().UserAccount.Value.UserId, FirebaseAnalytics.UserId);
            var properties = FirebaseAnalytics.UserProperties;
            Assert.Equal("prod", properties["environment"]);
            Assert.Equal("None", properties["stop_pub"]);
            Assert.Equal(Adjust.Adid, properties["adjust_adid"]);
            Assert.Equal("Yes", properties["gdpr"]);
            Assert.Equal("1", properties["difficulty_max"]);
            var started = Assert.Single(FirebaseAnalytics.Events, e => e.Name == "game_started");
            Assert.Equal(1L, started["level_index"]);
            Assert.Equal("1", started["level_id"]);
            var ended = Assert.Single(FirebaseAnalytics.Events, e => e.Name == "game_ended");
            Assert.Equal(1L, ended["level_index"]);
            Assert.Equal("WinPerfect", ended["result"]);
            // The result value is logged as a string, unlike level_index.
            Assert.Equal("50", ended["value"]);
        }

        // Only an ad that was not an error counts towards the full-screen milestones.
        [Theory]
        [InlineData(AdinCube.ShowOutcome.Completed, "advertisement_display advertisement_display_ended", 1)]
        [InlineData(AdinCube.ShowOutcome.Skipped, "advertisement_display advertisement_display_ended", 1)]
        [InlineData(AdinCube.ShowOutcome.Error, "advertisement_display_failed", 0)]
        public void ARewardedAdIsLoggedAsDisplayedEndedOrFailed(AdinCube.ShowOutcome outcome, string events, int counted)
        {
            Start();
            WatchHintAd(outcome);

            var logged = FirebaseAnalytics.Events.Where(e => e.Name.StartsWith("advertisement_")).ToList();
            Assert.Equal(events, string.Join(" ", logged.Select(e => e.Name)));
            // Every advertisement event of the rewarded flow carries the same ad type and video
            // type.
            Assert.All(logged, e => Assert.Equal("rewardedvideo", e["ad_type"]));
            Assert.All(logged, e => Assert.Equal("InGameHint", e["video_type"]));
            // Completed and skipped ads both raise the stored total by one; an error leaves it at
            // 0.
            Assert.Equal(counted, ObscuredPrefs.GetInt(AdsKey));
        }

        // The SDK reports an interstitial it cannot display (one is already on screen).
        [Fact]
        public void AnInterstitialThatFailsToDisplayIsLogged()
        {
            Start();
            // The second call comes while the first interstitial is still showing, so the stub
            // reports that one as failing to display.
            AdinCube.Interstitial.Show();
            AdinCube.Interstitial.Show();
            EngineLoop.TickFor(1f);

            var failed = Assert.Single(FirebaseAnalytics.Events, e => e.Name == "advertisement_display_failed");
            // No popup was tapped, so the screen logged with the failure is still the splash.
            Assert.Equal(("interstitial", "SplashReady"), (failed["ad_type"], failed["post_screen"]));
        }

        [Fact]
        public void AdjustStartsFromTheGlobalSettingsWithTheUidAndTheAdIdAndFollowsPauses()
        {
            Start();

            var config = Adjust.StartedConfig;
            Assert.Equal("apptoken0000", config.AppToken);
            Assert.Equal(new long[] { 1, 111111111, 222222222, 333333333, 444444444 }, config.AppSecret);
            // The same user id goes to Firebase and into Adjust's session callback parameters.
            Assert.Equal(Resolve<IUserAccountAndPreferencesController>().UserAccount.Value.UserId, Adjust.SessionCallbackParameters["uid"]);
            Assert.NotNull(Adjust.Adid);
            Assert.Equal(Adjust.Adid, Resolve<IAdjustAdIdController>().AdjustAdid.Value);
            // The pause signal sent through the engine loop has to reach the Android side of
            // Adjust both ways.
            EngineLoop.SendApplicationPause(true);
            Assert.True(AdjustAndroid.Paused);
            EngineLoop.SendApplicationPause(false);
            Assert.False(AdjustAndroid.Paused);
        }

        // Adjust checks the bundle id for "stage" and "preprod", Firebase's environment only for "stage".
        [Theory]
        [InlineData("com.example.game", AdjustEnvironment.Production, "prod")]
        [InlineData("com.example.game.stage", AdjustEnvironment.Sandbox, "stage")]
        [InlineData("com.example.game.preprod", AdjustEnvironment.Sandbox, "prod")]
        public void TheBundleIdChoosesTheEnvironments(string bundleId, AdjustEnvironment adjust, string firebase)
        {
            // Changed before Start, so the host reads this bundle id while it starts Adjust and
            // Firebase.
            Application.identifier = bundleId;
            Start();

            Assert.Equal(adjust, Adjust.StartedConfig.Environment);
            Assert.Equal(firebase, FirebaseAnalytics.UserProperties["environment"]);
        }

        // The totals are kept across sessions; milestones every 10 games and every 25 full-screen ads, up to 250.
        [Theory]
        [InlineData(9, 24, "gs0010 fa0025")]
        [InlineData(14, 29, "")]
        [InlineData(249, 249, "gs0250 fa0250")]
        [InlineData(259, 274, "")]
        public void MilestoneEventsAreTrackedFromTheStoredTotals(int games, int ads, string tokens)
        {
            Directory.CreateDirectory(data);
            // Set before the totals are saved, so the values go to this test's directory ahead of
            // the host's start.
            Application.persistentDataPath = data;
            ObscuredPrefs.SetInt(GamesKey, games);
            ObscuredPrefs.SetInt(AdsKey, ads);
            ObscuredPrefs.Save();
            Start();
            WatchHintAd();

            // RemoveEmptyEntries turns the empty case into an empty sequence; the order of tokens
            // must match the order of tracking.
            Assert.Equal(tokens.Split(' ', StringSplitOptions.RemoveEmptyEntries), Adjust.TrackedEvents.Select(e => e.EventToken));
            // WatchHintAd plays one level and shows one full-screen ad, so each total rises by
            // exactly one.
            Assert.Equal(games + 1, ObscuredPrefs.GetInt(GamesKey));
            Assert.Equal(ads + 1, ObscuredPrefs.GetInt(AdsKey));
        }
    }
}
