/*
 * Drives the game through GameHost by tapping named elements and pressing keys, then checks the
 * text dump from Show, the game state, ObscuredPrefs values and Application.LastOpenedUrl. Every
 * start in a test uses the same data directory, so a choice written in one start is read by the
 * next. Begin restarts the host over that directory and dismisses the first-run popup, which lets
 * the music and sound tests check that a choice holds across a restart. Dispose stops whichever
 * host the test left running.
 */
using System;
using System.Linq;
using Ad.Entities;
using CodeStage.AntiCheat.ObscuredTypes;
using ElveMex.Scripts.Game.Components;
using Host;
using Transitions.Models;
using UnityEngine;
using User.Controllers;
using Xunit;

namespace Game.Tests
{
    // Jobs 10 to 13: the pause and options popups, the music and sound preferences, the privacy popup and
    // contact help; the popup texts from the localization file.
    public class PopupsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// directory and begins as a new player.
        /// </summary>
        private readonly string data = TestPaths.NewDataDir();
        /// <summary>
        /// Stays null until a test starts a host, which is why Dispose and Begin both use the
        /// null-conditional call.
        /// </summary>
        private GameHost game;

        public void Dispose()
        {
            game?.Dispose();
        }

        [Fact]
        public void PauseGameOpensThePausePopupWithItsTogglesSetAndCloseOrBackToMenuLeaveIt()
        {
            Begin();
            game.Tap("Splash/PlayButton");
            game.Tap("PauseGame");
            // The dump is taken once here and then checked several times, because all four checks
            // concern the same screen.
            var screen = game.Show();
            Assert.Contains("ContentPopup/Title: \"Options\"", screen);
            Assert.Contains("Pause/MusicToggle: on", screen);
            Assert.Contains("Pause/SfxToggle: on", screen);
            // The three buttons are matched as one comma-separated run, so their order in the dump
            // matters too.
            Assert.Contains("Pause/HelpButton, Pause/PrivacyPolicyButton, Pause/BackToMenu", screen);
            game.Tap("ContentPopup/Close");
            // Any open popup puts "popup:" in the dump, so its absence means that nothing is left
            // open.
            Assert.DoesNotContain("popup:", game.Show());

            // The back button opens it in game and closes it again, without leaving the game.
            game.Key(KeyCode.Escape);
            Assert.Contains("Pause/MusicToggle", game.Show());
            game.Key(KeyCode.Escape);
            Assert.DoesNotContain("popup:", game.Show());
            // The state is unchanged, so in game Escape only opens and closes the popup.
            Assert.Equal(GameState.InGameReady, game.State);

            game.Tap("PauseGame");
            game.Tap("Pause/BackToMenu");
            Assert.Equal(GameState.LevelMenuReady, game.State);
            Assert.DoesNotContain("popup:", game.Show());
        }

        [Fact]
        public void TheMusicToggleTurnsTheMusicOffAndOnAndTheChoiceHoldsAfterARestart()
        {
            Begin();
            // A new player starts with the music playing.
            Assert.True(game.Find<AudioSource>("Game/MainMusicAudioSource").isPlaying);
            game.Tap("Splash/OptionButton");
            game.Tap("Options/MusicToggle");
            // Turning the music off disables the source rather than only stopping it, and stores 0
            // under "music_enabled".
            Assert.False(game.Find<AudioSource>("Game/MainMusicAudioSource").enabled);
            Assert.Equal(0, ObscuredPrefs.GetInt("music_enabled"));

            // The restart runs over the same data directory, so the stored 0 must be read back and
            // the source must start disabled.
            Begin();
            var music = game.Find<AudioSource>("Game/MainMusicAudioSource");
            Assert.False(music.enabled);
            game.Tap("Splash/PlayButton");
            game.Tap("PauseGame");
            Assert.Contains("Pause/MusicToggle: off", game.Show());
            game.Tap("Pause/MusicToggle");
            // One tap turns the music back on, and the source, the controller's MusicEnabled value
            // and the stored 1 must all agree.
            Assert.True(music.isPlaying);
            Assert.True(game.Container.Resolve<IUserAccountAndPreferencesController>().MusicEnabled.Value.Enabled);
            Assert.Equal(1, ObscuredPrefs.GetInt("music_enabled"));
        }

        [Fact]
        public void TheSoundToggleSilencesFillHintAndClickSoundsAndTheChoiceHoldsAfterARestart()
        {
            Begin();
            game.Tap("Splash/OptionButton");
            game.Tap("Options/SfxToggle");
            Assert.Equal(0, ObscuredPrefs.GetInt("sfx_enabled"));

            Begin();
            var effects = game.Find<AudioSource>("Game/MainSoundEffectsAudioSource");
            var filler = game.Find<ShapeFillerScript>("ShapeFiller");
            var hint = game.Find<HintScript>("HintRoot");
            // A local function, so the filler and hint fields are read again at each call; it
            // covers the main effects source, the fill and prefill sources and each hint audio.
            AudioSource[] Sounds() => new[] { effects, filler.fillSfx, filler.prefillSfx }.Concat(hint.audios).ToArray();
            Assert.All(Sounds(), sound => Assert.False(sound.enabled));
            game.Tap("Splash/OptionButton");
            Assert.Contains("Options/SfxToggle: off", game.Show());
            game.Tap("ContentPopup/Close");
            // The Close tap while sound is off must play no one-shot, so the count stays at 0.
            Assert.Equal(0, effects.OneShotCount);

            game.Tap("Splash/OptionButton");
            game.Tap("Options/SfxToggle");
            Assert.All(Sounds(), sound => Assert.True(sound.enabled));
            Assert.Equal(1, ObscuredPrefs.GetInt("sfx_enabled"));
            // The count is taken after the toggle tap, so the next check measures only the Close
            // tap, which must add exactly one one-shot named "Click".
            var shots = effects.OneShotCount;
            game.Tap("ContentPopup/Close");
            Assert.Equal(shots + 1, effects.OneShotCount);
            Assert.Equal("Click", effects.LastOneShot.name);
        }

        // Over the GDPR, options and pause popups in turn: the privacy popup and its partner link. It opens over
        // the other popup (as written), whose Close leaves it on screen; then its toggle (shown as consent != No)
        // stores No, Yes, No.
        [Fact]
        public void ThePrivacyButtonsOpenThePrivacyPopupWhoseToggleStoresConsent()
        {
            // The host is started directly instead of through Begin, so the first-run GDPR popup
            // is still open for the first way.
            game = GameHost.Start(data);
            var ways = new[]
            {
                (Open: new string[0], Button: "Gdpr/PrivacyPolicyButton", Shown: "on", Stored: ConsentType.No),
                (Open: new[] { "Splash/OptionButton" }, Button: "Options/PrivacyPolicyButton", Shown: "off", Stored: ConsentType.Yes),
                (Open: new[] { "Splash/PlayButton", "PauseGame" }, Button: "Pause/PrivacyPolicyButton", Shown: "on", Stored: ConsentType.No),
            };
            // The ways run in order on one host, and each tap flips the stored consent: No, then
            // Yes, then No. Each way therefore sees the toggle in the state the previous way left
            // it.
            foreach (var way in ways)
            {
                Array.ForEach(way.Open, id => game.Tap(id));
                game.Tap(way.Button);
                Assert.Contains("ContentPopup/Title: \"Privacy policy\"", game.Show());
                game.Tap("PrivacyPolicy/PartnerButton");
                Assert.Equal("https://example.com/privacy", Application.LastOpenedUrl);

                game.Tap("ContentPopup/Close");
                Assert.Contains("PrivacyPolicy/PrivacyToggle: " + way.Shown, game.Show());
                game.Tap("PrivacyPolicy/PrivacyToggle");
                // The consent is stored as the integer value of the enum.
                Assert.Equal((int)way.Stored, ObscuredPrefs.GetInt("gdpr_consent_type"));
                game.Tap("ContentPopup/Close");
                Assert.DoesNotContain("popup:", game.Show());
            }
        }

        [Fact]
        public void TheHelpButtonsOpenTheMailtoLinkWithUidPlatformAndVersion()
        {
            // Each pair holds the taps that reach a screen and the help button on that screen, and
            // each pair gets a fresh start.
            foreach (var (open, help) in new[] { (new[] { "Splash/OptionButton" }, "Options/HelpButton"), (new[] { "Splash/PlayButton", "PauseGame" }, "Pause/HelpButton") })
            {
                Begin();
                Array.ForEach(open, id => game.Tap(id));
                game.Tap(help);
                // The uid is read from prefs after the tap, so the expected body holds the id that
                // the game stored; the platform and version parts are fixed.
                Assert.Equal("mailto:support%40example.com?subject=Contact%20Support&body=%0A%0A%0Auid%3A%20" + ObscuredPrefs.GetString("uid")
                    + "%2C%20platform%3A%20Android%2C%20version%3A%201.0", Application.LastOpenedUrl);
            }
        }

        [Fact]
        public void ThePopupTextsComeFromTheLocalizationFile()
        {
            // Started directly so that the first-run popup and its texts are still shown.
            game = GameHost.Start(data);
            Assert.Contains("ContentPopup/Title: \"Your privacy\"", game.Show());
            Assert.Contains("ContentPopup/Ok \"Accept\"", game.Show());
            game.Tap("ContentPopup/Ok");

            // After Accept the splash is showing, and there Escape opens the quit popup.
            game.Key(KeyCode.Escape);
            var screen = game.Show();
            Assert.Contains("ContentPopup/Title: \"Quit\"", screen);
            Assert.Contains("Message: \"Do you want to quit the game?\"", screen);
            Assert.Contains("ContentPopup/Ok \"OK\", ContentPopup/Cancel \"Cancel\"", screen);
        }

        // A start as a returning player: a new one accepts the GDPR popup first.
        private void Begin()
        {
            // The previous host is disposed first, so only one host runs over the data directory
            // at a time.
            game?.Dispose();
            game = GameHost.Start(data);
            // Only a first start shows a popup here, so a returning start skips the tap.
            if (game.Show().Contains("popup:"))
            {
                game.Tap("ContentPopup/Ok");
            }
        }
    }
}
