/*
 * Starts the game host, optionally from a written save file, and plays levels by holding for a set
 * time, checking the in-game texts, the end screen's result, percent and picture, the save written
 * afterwards, Next, Retry and the pause text. StartAndPlay must run first; AssertEndScreen and
 * SaveFile read what the host and the game's save left behind. The last test sets the filler's
 * position by hand and asks the game service for the result at both edges of each tested percent,
 * pinning where each status band begins and ends.
 */
using System;
using System.IO;
using Configuration.Models;
using ElveMex.Scripts.Game.Models;
using Host;
using Newtonsoft.Json;
using Transitions.Models;
using Transitions.Services;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using User.Models;
using Xunit;

namespace Game.Tests
{
    // Jobs 3 to 6: play the current level, fill, see the result, save it, Next and Retry; the pause text.
    // With SpeedPercent 25 the line reaches the middle of the shape after a 2 s hold (level 1: 50 %).
    public class PlayTests : IDisposable
    {
        private readonly string data = TestPaths.NewDataDir();
        private GameHost game;

        public void Dispose()
        {
            game?.Dispose();
        }

        private void StartAndPlay(string save = null)
        {
            // The save is written before the host starts, so the game reads it at startup and
            // begins from that progress.
            if (save != null)
            {
                Directory.CreateDirectory(data);
                File.WriteAllText(Path.Combine(data, "userSaveData.json"), save);
            }

            game = GameHost.Start(data);
            game.Tap("ContentPopup/Ok");
            // Play must report nothing, or the test stops here.
            Assert.Equal(string.Empty, game.Tap("Splash/PlayButton"));
        }

        private void AssertEndScreen(string text, string percent, string image)
        {
            Assert.Equal(GameState.EndGameReady, game.State);
            var screen = game.Show();
            Assert.Contains($"EndGameText: \"{text}\"", screen);
            Assert.Contains($"EndGameFillPercentText: \"{percent}\"", screen);
            // The end screen's picture is checked by its sprite name in the dump.
            Assert.Contains($"ResultShape: [{image}]", screen);
        }

        private UserSaveData<float> SaveFile() =>
            JsonConvert.DeserializeObject<UserSaveData<float>>(File.ReadAllText(Path.Combine(data, "userSaveData.json")));

        [Fact]
        public void PlayShowsTheFirstLevelToANewPlayer()
        {
            StartAndPlay();

            Assert.Equal(GameState.InGameReady, game.State);
            var screen = game.Show();
            Assert.Contains("screen: InGameCanvas", screen);
            Assert.DoesNotContain("SplashCanvas", screen);
            Assert.Contains("CategoryText: \"Blocks\"", screen);
            Assert.Contains("LevelText: \"Level 1\"", screen);
            Assert.Contains("FillText: \"Hold to fill the shape, release at 50%\"", screen);
            Assert.Contains("DisplayShape: [Levels/1_04]", screen);
        }

        [Fact]
        public void AHoldFillsTheShapeAndAWinOrALossReachesTheEndScreen()
        {
            StartAndPlay();
            game.Hold(1.9f);

            // The line rose for 1.9 s at 25 % of the shape's height a second; the filler went up to it.
            var line = ((RectTransform)game.Find("FillLimitUI").transform).anchoredPosition.y / 400f;
            Assert.InRange(line, 0.47f, 0.48f);
            // The filler's local y equals the line's fraction to 4 decimal places.
            Assert.Equal(line, game.Find("ShapeFiller").transform.localPosition.y, 4);
            AssertEndScreen("Great", "47%", "Levels/1_01");

            game.Tap("Retry");
            // A 4.5 s hold would reach 112.5 % at that speed, and the result shows 100 %, a miss.
            game.Hold(4.5f);
            AssertEndScreen("Missed!", "100%", "Levels/1_04");
        }

        [Fact]
        public void TheBestResultAndTheLastCompletedLevelAreSavedAndReadAtTheNextStart()
        {
            StartAndPlay();
            game.Hold(2f);
            AssertEndScreen("Perfect!", "50%", "Levels/1_00");
            game.Tap("Retry");
            game.Hold(1.9f);
            AssertEndScreen("Great", "47%", "Levels/1_01");

            // The save keeps the better result, the perfect 50 from the first play, not the later
            // 47.
            var save = SaveFile();
            Assert.Equal("1", save.LastCompletedLevelId);
            Assert.Equal(UserLevelStatus.WinPerfect, save.LevelSaveData["1"].LevelStatus);
            Assert.Equal(50f, save.LevelSaveData["1"].SaveData);

            game.Dispose();
            // Restarting on the same directory skips the consent popup and Play goes on to the
            // level after the last completed one.
            game = GameHost.Start(data);
            game.Tap("Splash/PlayButton");
            Assert.Contains("LevelText: \"Level 2\"", game.Show());
        }

        [Fact]
        public void NextAfterTheLastLevelPlaysTheFirstAndRetryPlaysItAgain()
        {
            // The save marks level 11 completed, so Play opens level 12, the last one.
            StartAndPlay("{\"LastCompletedLevelId\":\"11\",\"LevelSaveData\":{\"11\":{\"LevelStatus\":3,\"SaveData\":48.0}}}");
            Assert.Contains("LevelText: \"Level 12\"", game.Show());
            game.Hold(2f);
            AssertEndScreen("Missed!", "71%", "Levels/12_04");

            // Next after level 12 wraps round to level 1.
            game.Tap("Next");
            Assert.Equal(GameState.InGameReady, game.State);
            Assert.Contains("LevelText: \"Level 1\"", game.Show());
            game.Hold(2f);
            AssertEndScreen("Perfect!", "50%", "Levels/1_00");

            game.Tap("Retry");
            Assert.Equal(GameState.InGameReady, game.State);
            Assert.Contains("LevelText: \"Level 1\"", game.Show());
            game.Hold(1.9f);
            AssertEndScreen("Great", "47%", "Levels/1_01");
        }

        [Fact]
        public void ThePauseButtonTogglesThePauseText()
        {
            StartAndPlay();

            game.Tap("PauseButton");
            Assert.Contains("PauseGameText: \"Paused\"", game.Show());
            game.Tap("PauseButton");
            Assert.DoesNotContain("PauseGameText", game.Show());

            // Left paused for the menu: the next game starts running and the first press pauses it.
            game.Tap("PauseButton");
            // All three steps must return empty, so their texts are joined and checked at once.
            Assert.Empty(game.Execute("tap PauseGame") + game.Execute("tap Pause/BackToMenu") + game.TapLevel(1));
            Assert.DoesNotContain("PauseGameText", game.Show());
            game.Tap("PauseButton");
            Assert.Contains("PauseGameText: \"Paused\"", game.Show());
        }

        // The result of a fill ending at each edge of each band: the percent from the level's pp, the status by
        // the distance from 50, as GameService computes them from where the filler stands.
        [Fact]
        public void TheResultFollowsTheDistanceFromFifty()
        {
            StartAndPlay();
            ILevelConfiguration<LevelConfigData> level = null;
            // The level is only set if the stream gives its current value on subscribe, since it
            // is read right away below.
            game.Container.Resolve<ICurrentPlayingLevelStream<LevelConfigData>>().Subscribe(l => level = l);
            var service = game.Container.Resolve<IGameService<LevelConfigData, float>>();
            var filler = game.Find("ShapeFiller").transform;
            var cases = new[]
            {
                (0, UserLevelStatus.Lose), (39, UserLevelStatus.Lose), (40, UserLevelStatus.Win1Star),
                (44, UserLevelStatus.Win1Star), (45, UserLevelStatus.Win2Stars), (47, UserLevelStatus.Win2Stars),
                (48, UserLevelStatus.Win3Stars), (49, UserLevelStatus.WinPerfect), (50, UserLevelStatus.WinPerfect),
                (51, UserLevelStatus.WinPerfect), (52, UserLevelStatus.Win3Stars), (53, UserLevelStatus.Win2Stars),
                (55, UserLevelStatus.Win2Stars), (56, UserLevelStatus.Win1Star), (60, UserLevelStatus.Win1Star),
                (61, UserLevelStatus.Lose), (100, UserLevelStatus.Lose)
            };

            // PercentPositions gives, for each percent, the lowest height out of 1023 of that
            // percent's step; the step ends one below the next entry, and 100 runs up to 1023.
            var pp = level.LevelConfigData.PercentPositions;
            foreach (var (percent, status) in cases)
            {
                // The lowest and the highest height of the percent's step.
                foreach (var height in new[] { pp[percent], percent < 100 ? pp[percent + 1] - 1 : 1023 })
                {
                    // The filler's local y is the height as a share of 1023, the form
                    // ComputeGameResult reads the position in.
                    filler.localPosition = new Vector3(2f, height / 1023f, 0f);
                    var result = service.ComputeGameResult(level);
                    // Bands by distance from 50: up to 1 perfect, 2 three stars, 3 to 5 two stars,
                    // 6 to 10 one star, beyond that a loss; e.g. 44 is 6 away, one star.
                    Assert.Equal((percent, status), ((int)result.ResultData, result.UserLevelStatus));
                }
            }
        }
    }
}
