/*
 * Drives the game host through the level menu: its rows come from the progress saved in
 * userSaveData.json or made by playing, and the tests check what the dump shows after taps, drags
 * and key presses. Save writes the file before Begin starts the host, and Run fails on the first
 * script line that returns any text. Shown picks the level items whose positions fall inside the
 * list's mask, so checks on pictures, pulsing and materials only look at the visible rows. The
 * tests also cover which levels can be played, the ways back to the splash, the quit popup, and
 * the one pulse tween of the current level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Configuration.Streams;
using DG.Tweening;
using ElveMex.Configuration;
using ElveMex.Scripts.Game.Components;
using ElveMex.Scripts.Game.Models;
using Host;
using Transitions.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Jobs 7 to 9: the level menu drawn from the save, scrolling, picking a level, going back and quitting.
    public class LevelMenuTests : IDisposable
    {
        private readonly string data = TestPaths.NewDataDir();
        private GameHost game;

        public void Dispose()
        {
            game?.Dispose();
        }

        [Fact]
        public void AfterTwoLevelsTheMenuShowsThemAndDraggingBringsLaterRows()
        {
            Begin();
            // Level 1 held 2.0 s ends perfect, level 2 held 1.54 s gets 2 stars, and Escape on the
            // end screen returns to the menu.
            Run("tap Splash/PlayButton", "hold 2.0", "tap Next", "hold 1.54", "key Escape");
            game.Tap("LevelMenu/HomeButton");
            game.Tap("Splash/MenuButton");

            Assert.Equal(GameState.LevelMenuReady, game.State);
            var menu = game.Show();
            Assert.Contains("LevelMenu/Title: \"Levels\"", menu);
            // 3 stars for the perfect level plus 2 for level 2 make 5 out of 4 levels × 3 = 12.
            Assert.Contains("\"Blocks\" 5/12 stars, Levels 1 - 4", menu);
            Assert.Contains("#1 level 1: perfect | #2 level 2: 2 stars | #3 level 3: current", menu);
            Assert.Contains("#4 level 4: locked", menu);
            Assert.DoesNotContain("\"Curves\"", menu);

            // Dragging by 1400 scrolls the Blocks rows out of view and brings the last category,
            // levels 9 to 12, in.
            game.Drag(1400);
            menu = game.Show();
            Assert.DoesNotContain("\"Blocks\"", menu);
            Assert.Contains("\"Curves\" 0/12 stars, Levels 9 - 12", menu);
            Assert.Contains("level 12: locked", menu);
        }

        [Fact]
        public void APlayedOrTheCurrentLevelPlaysALockedOneDoesNot()
        {
            // With level 1 completed at three stars, level 2 becomes current and level 3 stays
            // locked.
            Save("1", ("1", UserLevelStatus.Win3Stars));
            Begin();
            game.Tap("Splash/MenuButton");
            Assert.Contains("#1 level 1: 3 stars | #2 level 2: current | #3 level 3: locked", game.Show());

            // Tapping the locked level leaves the menu where it was.
            game.TapLevel(3);
            Assert.Equal(GameState.LevelMenuReady, game.State);
            foreach (var (n, title) in new[] { (1, "Level 1"), (2, "Level 2") })
            {
                game.TapLevel(n);
                Assert.Equal(GameState.InGameReady, game.State);
                Assert.Contains($"LevelText: \"{title}\"", game.Show());
                // Back to the menu through the pause popup, so the next loop pass taps its level
                // from the menu again.
                Run("tap PauseGame", "tap Pause/BackToMenu");
            }
        }

        [Fact]
        public void BackLeadsToTheSplashOrTheMenuAndTheExitPopupQuits()
        {
            Begin();
            foreach (var back in new[] { "tap LevelMenu/HomeButton", "key Escape" })
            {
                // Both the home button and Escape lead from the menu back to the splash.
                Run("tap Splash/MenuButton", back);
                Assert.Equal(GameState.SplashReady, game.State);
            }

            Run("tap Splash/PlayButton", "tap PauseGame", "tap Pause/BackToMenu");
            Assert.Equal(GameState.LevelMenuReady, game.State);
            Assert.DoesNotContain("popup:", game.Show());

            // Escape while playing opens the pause popup (as written); on the end screen it leaves for the menu.
            Run("tap-level 1", "key Escape");
            Assert.Equal(GameState.InGameReady, game.State);
            Assert.Contains("Pause/BackToMenu", game.Show());
            // The hold of 1.0 s ends the level, and Escape on the end screen returns to the menu.
            Run("key Escape", "hold 1.0", "key Escape");
            Assert.Equal(GameState.LevelMenuReady, game.State);

            // The first Escape leaves the menu for the splash, the second opens the quit popup
            // there.
            Run("key Escape", "key Escape");
            Assert.Contains("ContentPopup/Title: \"Quit\"", game.Show());
            // Opening the popup does not quit; only its Ok sets the flag.
            Assert.False(game.Quit);
            game.Tap("ContentPopup/Ok");
            Assert.True(game.Quit);
        }

        [Fact]
        public void TheMenuOpensOnTheCurrentCategoryAndALostLevelInAReusedRowShowsItsOwnPicture()
        {
            // Level 4 completed makes level 5 current, so the menu opens on the category that
            // holds it, with no stars yet.
            Save("4", ("1", UserLevelStatus.WinPerfect), ("2", UserLevelStatus.Win2Stars), ("3", UserLevelStatus.Lose), ("4", UserLevelStatus.Win1Star));
            Begin();
            game.Tap("Splash/MenuButton");
            Assert.StartsWith("\"Points\" 0/12 stars", ListLines().First());

            // Down to the end and back: the rows of levels 1 to 4 come from items that showed other levels.
            game.Drag(1400);
            game.Drag(-1400);
            Assert.Contains("#3 level 3: started", game.Show());
            // The single visible item marked as current that still has the Standard material is
            // the lost level 3, and its picture must be its own sprite.
            var lost = Shown().Single(level => level.IsCurrentLevelImage.enabled && level.LevelImage.material.name == "Standard");
            Assert.Equal("Levels/3_02", lost.LevelImage.sprite.name);

            // A first category of three levels takes two rows: the menu still opens on the current one's header.
            game.Tap("LevelMenu/HomeButton");
            // Removes level 1 from the live configuration in place, so the reopened menu is built
            // from three levels in the first category.
            game.Container.Resolve<IGameConfigurationStream<LevelConfigData>>().CurrentConfiguration.Value.LevelConfigurations.Remove("1");
            game.Tap("Splash/MenuButton");
            Assert.StartsWith("\"Points\" 0/12 stars", ListLines().First());
        }

        [Fact]
        public void TheCurrentLevelPulsesAloneWithOneLoopHoweverOftenTheMenuOpens()
        {
            Begin();
            var current = game.Container.Resolve<LevelImageConfig>().CurrentLevelMaterial;
            for (var visit = 0; visit < 3; visit++)
            {
                game.Tap("Splash/MenuButton");
                var pulsing = new HashSet<LevelItemScript>();
                // 150 frames give the pulse time to move every item that scales at all; a scale
                // off 1 by more than 0.01 counts as pulsing.
                for (var frame = 0; frame < 150; frame++)
                {
                    EngineLoop.Tick();
                    pulsing.UnionWith(Shown().Where(level => Math.Abs(level.BackgroundImage.transform.localScale.x - 1f) > 0.01f));
                }

                // The items that pulsed must be exactly the visible ones drawn with the
                // current-level material, on each of the three visits.
                Assert.Equal(Shown().Where(level => level.LevelImage.material == current), pulsing);
                // Reopening the menu must not add tweens: one tween plays however many times it
                // was opened.
                Assert.Equal(1, DOTween.TotalPlayingTweens());
                game.Tap("LevelMenu/HomeButton");
            }
        }

        private void Begin()
        {
            game = GameHost.Start(data);
            game.Tap("ContentPopup/Ok");
        }

        private void Run(params string[] lines)
        {
            foreach (var line in lines)
            {
                // Each script line's returned text must be empty, so a failing step stops the test
                // at that line.
                Assert.Equal(string.Empty, game.Execute(line));
            }
        }

        // The progress as the game stores it in userSaveData.json.
        private void Save(string lastCompleted, params (string Id, UserLevelStatus Status)[] levels)
        {
            Directory.CreateDirectory(data);
            // For ("1", Win3Stars) this gives "1":{"LevelStatus":n,"SaveData":50.0}, with n the
            // enum's integer value.
            var saves = string.Join(",", levels.Select(l => $"\"{l.Id}\":{{\"LevelStatus\":{(int)l.Status},\"SaveData\":50.0}}"));
            File.WriteAllText(Path.Combine(data, "userSaveData.json"), $"{{\"LastCompletedLevelId\":\"{lastCompleted}\",\"LevelSaveData\":{{{saves}}}}}");
        }

        private IEnumerable<string> ListLines() =>
            game.Show().Split('\n').SkipWhile(line => line.Trim() != "list:").Skip(1).Select(line => line.Trim());

        // The level cells in the list's mask.
        private IEnumerable<LevelItemScript> Shown()
        {
            var mask = (RectTransform)game.Find("InfiniteRxScrollList/Mask").transform;
            // The mask's top and bottom in world space, taken from its rect's corners, so they
            // compare with the items' world positions.
            float top = mask.TransformPoint(mask.rect.max).y, bottom = mask.TransformPoint(mask.rect.min).y;
            return game.Find<RectTransform>("InfiniteRxScrollList/Container").GetComponentsInChildren<LevelItemScript>()
                .Where(level => level.LevelRoot.activeInHierarchy && level.transform.position.y < top && level.transform.position.y > bottom);
        }
    }
}
