/*
 * Drives the game through GameHost on a new data directory: one test checks the start ends at the
 * splash showing the version text, the other accepts the privacy popup, checks the stored consent,
 * then restarts on that directory.
 */
using System;
using Ad.Entities;
using CodeStage.AntiCheat.ObscuredTypes;
using Host;
using Transitions.Models;
using Xunit;

namespace Game.Tests
{
    // Jobs 1 and 2: the plugin chain ends in the splash; the GDPR choice is asked once and kept.
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts without saved consent.
        /// </summary>
        private readonly string data = TestPaths.NewDataDir();
        private GameHost game;

        public void Dispose()
        {
            game?.Dispose();
        }

        [Fact]
        public void TheStartReachesTheSplashWithTheVersionText()
        {
            game = GameHost.Start(data);

            Assert.Equal(GameState.SplashReady, game.State);
            Assert.Contains("ApplicationVersionText: \"Version 1.0\"", game.Show());
        }

        [Fact]
        public void TheGdprChoiceIsStoredAndNotAskedAgain()
        {
            game = GameHost.Start(data);
            Assert.Contains("\"Your privacy\"", game.Show());

            game.Tap("ContentPopup/Ok");
            Assert.DoesNotContain("popup:", game.Show());
            Assert.Equal((int)ConsentType.Yes, ObscuredPrefs.GetInt("gdpr_consent_type"));
            Assert.Equal(AdinCube.ConsentState.Accepted, AdinCube.UserConsent.State);

            game.Dispose();
            // Restarting on the same data directory means the popup is skipped only through the
            // stored choice.
            game = GameHost.Start(data);
            Assert.DoesNotContain("popup:", game.Show());
        }
    }
}
