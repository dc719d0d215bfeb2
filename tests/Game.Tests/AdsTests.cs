/*
 * Drives a full game host through a new player's first level, buying a hint with a rewarded ad
 * whose outcome each test picks, and also starting with a remote config that switches the banner.
 * Play and WatchHintAd share the host held in game, so Play must come first, and TakeHint only
 * makes sense after a completed ad. The checks cover when the rewarded ad is ready again, where
 * the hint line sits, the slower fill, the hint_consumed analytics event, the popups for a skipped
 * or failed ad, and the room the safe area leaves under the banner. Dispose shuts the host down
 * after each test.
 */
using System;
using System.IO;
using System.Linq;
using Common.Component;
using ElveMex.Scripts.Game.Components;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using Host;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using Transitions.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Jobs 14 to 16: a hint bought with a rewarded ad, the rewarded ad's readiness, the banner.
    public class AdsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test starts its host on
        /// the path this field was given.
        /// </summary>
        private readonly string data = TestPaths.NewDataDir();
        /// <summary>
        /// Stays null if a test fails before starting the host, which is why Dispose uses the
        /// null-conditional call.
        /// </summary>
        private GameHost game;

        public void Dispose()
        {
            game?.Dispose();
        }

        /// <summary>
        /// Resolves the controller from the running host's container on each read and returns the
        /// current value of its reactive flag.
        /// </summary>
        private bool RewardedReady => game.Container.Resolve<IIsRewardedVideoReadyController>().IsRewardedVideoReady.Value;

        private RectTransform HintLine => (RectTransform)game.Find("HintRoot").transform.GetChild(0);

        /// <summary>
        /// Only an alpha of exactly 1 counts as shown, so a line that is still fading in reads as
        /// not shown.
        /// </summary>
        private bool HintShown => HintLine.GetComponent<CanvasGroup>().alpha == 1f;

        /// <summary>
        /// Counts every hint_consumed event in the static FirebaseAnalytics.Events list, so a
        /// second hint in the same game would make it 2.
        /// </summary>
        private int HintsLogged => FirebaseAnalytics.Events.Count(e => e.Name == "hint_consumed");

        // A new player accepts the GDPR popup and plays the first level.
        private void Play()
        {
            game = GameHost.Start(data);
            game.Tap("ContentPopup/Ok");
            game.Tap("Splash/PlayButton");
            Assert.Equal(GameState.InGameReady, game.State);
        }

        // Hint button, then Ok in the hint popup: the rewarded ad plays to its end.
        private void WatchHintAd(AdinCube.ShowOutcome outcome = AdinCube.ShowOutcome.Completed)
        {
            // An empty string back from Tap is what every successful step here expects; any text
            // it returns fails the test.
            Assert.Empty(game.Tap("HintButton"));
            Assert.Contains("\"Need a hint?\"", game.Show());
            // The outcome has to be set before the Ok tap that starts the show, because that is
            // when the stub ad reads it.
            AdinCube.Rewarded.NextShowOutcome = outcome;
            Assert.Empty(game.Tap("ContentPopup/Ok"));
            // Advancing the engine loop by the stub's show duration lets the ad run to its end
            // before the test goes on.
            EngineLoop.TickFor(AdinCube.ShowDuration);
        }

        // The confirmation popup's Ok, once it has opened, then the hint animation.
        private void TakeHint()
        {
            Assert.Contains("\"Thank you!\"", game.Show());
            // The wait lets the confirmation popup finish opening before its Ok is tapped; the
            // second wait lets the hint animation play out.
            game.Execute("wait 1");
            Assert.Empty(game.Tap("ContentPopup/Ok"));
            game.Execute("wait 1");
        }

        [Fact]
        public void TheRewardedAdIsFetchedAfterStartAndAgainAfterEachShow()
        {
            Play();
            // The ad is already ready right after Play, so it was fetched during startup without
            // any wait.
            Assert.True(RewardedReady);

            WatchHintAd();
            // Showing the ad uses it up; the flag stays false until the next fetch, which is done
            // within the 3 s waited below.
            Assert.False(RewardedReady);
            game.Execute("wait 3");
            Assert.True(RewardedReady);
            Assert.True(AdinCube.Rewarded.IsReady());
        }

        [Fact]
        public void AWatchedAdShowsTheHintLineAtHalfAndSlowsTheFill()
        {
            Play();
            var music = game.Find<AudioSource>("Game/MainMusicAudioSource");
            bool? musicDuringAd = null;
            // Records whether the music was on at the moment the ad appeared; the handler is
            // removed in finally so a failing step does not leave it on the static event for later
            // tests.
            AdinCubeRewardedEventManager.OnAdShownDelegate shown = () => musicDuringAd = music.enabled;
            AdinCubeRewardedEventManager.OnAdShown += shown;
            try
            {
                WatchHintAd();
            }
            finally
            {
                AdinCubeRewardedEventManager.OnAdShown -= shown;
            }

            Assert.False(musicDuringAd);
            Assert.True(music.enabled);
            // Watching the ad alone logs nothing; the event only comes with the confirmation Ok in
            // TakeHint.
            Assert.Equal(0, HintsLogged);
            TakeHint();

            var shape = game.Find<RectTransform>("DisplayShape").rect.height;
            Assert.True(HintShown);
            // The line sits at 512/1022 of the displayed shape's height; with a shape 400 high
            // that is 512 * 400 / 1022, about 200.39.
            Assert.Equal(512 * shape / 1022, HintLine.anchoredPosition.y, 0.01f);
            Assert.False(game.Find("HintButton").activeSelf);
            var hint = FirebaseAnalytics.Events.Single(e => e.Name == "hint_consumed");
            // level_index is logged as a long, level_id as a string.
            Assert.Equal((1L, "1", "rewardedvideo"), ((long)hint["level_index"], hint["level_id"], hint["source"]));

            Assert.Empty(game.Hold(2f));
            // The hint halves the fill speed; if SpeedPercent reads 25, speed is 12.5 and after
            // the 2 s hold the line is expected at 2 * 12.5 / 100 = 25 % of the shape's height,
            // within half a unit.
            var speed = game.Find<ShapeFillerScript>("ShapeFiller").SpeedPercent / 2;
            Assert.Equal(2f * speed / 100f * shape, game.Find<RectTransform>("FillLimitUI").anchoredPosition.y, 0.5f);
        }

        [Fact]
        public void TheHintStaysOnARetryAndGoesWhenLeavingTheLevel()
        {
            Play();
            WatchHintAd();
            TakeHint();
            // The short hold makes a play before Retry, so the test checks that the hint survives
            // a replay, not just the first try.
            game.Hold(0.5f);
            game.Tap("Retry");
            game.Execute("wait 1");

            Assert.Equal(GameState.InGameReady, game.State);
            Assert.True(HintShown);
            Assert.False(game.Find("HintButton").activeSelf);
            // Still one event: keeping the hint across the retry logs nothing new.
            Assert.Equal(1, HintsLogged);

            game.Key(KeyCode.Escape);
            Assert.Equal(GameState.LevelMenuReady, game.State);
            // Coming back to level 1 from the menu counts as a new visit, so the hint is gone and
            // the button is back.
            Assert.Empty(game.TapLevel(1));
            Assert.Contains("LevelText: \"Level 1\"", game.Show());
            Assert.False(HintShown);
            Assert.True(game.Find("HintButton").activeSelf);
        }

        [Theory]
        [InlineData(AdinCube.ShowOutcome.Skipped, "\"Video skipped\"")]
        [InlineData(AdinCube.ShowOutcome.Error, "\"Oops\"")]
        public void AnAdClosedEarlyOrFailedGivesItsPopupAndNoHint(AdinCube.ShowOutcome outcome, string title)
        {
            Play();
            WatchHintAd(outcome);
            // Gives the skipped or failed outcome time to open its popup before it is read.
            game.Execute("wait 2");

            Assert.Contains(title, game.Show());
            Assert.True(game.Find<AudioSource>("Game/MainMusicAudioSource").enabled);
            game.Execute("wait 1");
            game.Tap("ContentPopup/Ok");
            // No "popup:" in the dump means no popup is open after the Ok.
            Assert.DoesNotContain("popup:", game.Show());
            Assert.False(HintShown);
            Assert.True(game.Find("HintButton").activeSelf);
            Assert.Equal(0, HintsLogged);
        }

        [Theory]
        [InlineData(true, AdinCube.BannerHeight + 10)]
        [InlineData(false, 0)]
        public void TheRemoteSwitchShowsTheBannerAndTheSafeAreaMakesRoomForIt(bool enabled, int height)
        {
            // The remote config replacement is written before the host starts, so the directory
            // has to be created here; with target version 1.0 the values above the offline
            // namespace are read.
            var remote = Path.Combine(data, "remoteConfig.json");
            Directory.CreateDirectory(data);
            // bool.ToString gives "True" or "False", so it is lowered to make valid JSON.
            File.WriteAllText(remote, $"{{\"Target_Application_Version\": \"1.0\", \"ad_banner_enabled\": {enabled.ToString().ToLowerInvariant()}}}");
            FirebaseRemoteConfig.ReplacementFilePath = remote;
            game = GameHost.Start(data);

            Assert.Equal(enabled, AdinCube.Banner.IsShown);
            // A shown banner reserves its height plus 10; a hidden one reserves 0.
            Assert.Equal(height, game.Container.Resolve<SafeAreaProviderController>().BannerHeight);
            var zone = (RectTransform)game.Find("SplashCanvas").GetComponentInChildren<SafeZoneScript>().transform;
            // The safe zone's bottom anchor is the reserved height as a share of the screen, e.g.
            // 100 on a 1000-high screen gives 0.1, while its top stays at 1.
            Assert.Equal((float)height / Screen.height, zone.anchorMin.y, 0.0001f);
            Assert.Equal(1f, zone.anchorMax.y, 0.0001f);
        }
    }
}
