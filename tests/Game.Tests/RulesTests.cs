/*
 * Loads the shipped level configuration and runs the save rule through the game's own stream
 * classes, bound in a Zenject container that each test owns, with no scene. Work that schedules
 * engine callbacks runs inside EngineLoop.Run and moves forward with Tick, and the constructor and
 * Dispose reset the loop so nothing queued crosses tests. The save test replaces both upstream
 * streams with Feed, pushes results into it and collects each save the save stream emits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Installers;
using Common.Zenject;
using Configuration.Models;
using Configuration.Streams;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Game.Services;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using User.Models;
using User.Streams;
using Xunit;
using Zenject;

namespace Game.Tests
{
    // The rules that need no scene: the shipped level configuration as the game parses it, and the
    // save rule, each through the game's own classes in a container of their own.
    public class RulesTests : IDisposable
    {
        /// <summary>
        /// One object serves both inputs of UserSaveDataToSaveStream, the finished games and the
        /// loaded save, so the test controls what reaches the save rule.
        /// </summary>
        private sealed class Feed : IGameCompletedStream<LevelConfigData, float>, IUserSaveDataStream<float>
        {
            public readonly Subject<EndGameResult<LevelConfigData, float>> Completed = new Subject<EndGameResult<LevelConfigData, float>>();
            /// <summary>
            /// A BehaviorSubject hands each new subscriber the default save at once, so the rule
            /// starts from an empty save with no loading step.
            /// </summary>
            public readonly BehaviorSubject<UserSaveData<float>> Loaded = new BehaviorSubject<UserSaveData<float>>(UserSaveData<float>.CreateDefault());
            public IDisposable Subscribe(IObserver<EndGameResult<LevelConfigData, float>> observer) => Completed.Subscribe(observer);
            public IDisposable Subscribe(IObserver<UserSaveData<float>> observer) => Loaded.Subscribe(observer);
        }

        /// <summary>
        /// Disposed in Dispose, which also disposes what it resolved.
        /// </summary>
        private readonly DiContainer container = new DiContainer();

        public RulesTests()
        {
            TestPaths.Apply();
            EngineLoop.Reset();
        }

        public void Dispose()
        {
            container.Dispose();
            EngineLoop.Reset();
        }

        private IGameConfiguration<LevelConfigData> LoadConfiguration()
        {
            IGameConfiguration<LevelConfigData> configuration = null;
            EngineLoop.Run(() =>
            {
                CommonInstaller.Install(container);
                container.BindStream<GameConfigurationFromJsonStream<LevelConfigData>>();
                var stream = container.Resolve<IGameConfigurationStream<LevelConfigData>>();
                ((IInitializable)stream).Initialize();
                stream.Subscribe(c => configuration = c);
            });
            // The load can take several frames, so the loop ticks until a configuration with a
            // Version arrives, and stops after 60 ticks so that a failed load fails the assert
            // below instead of hanging.
            for (var i = 0; i < 60 && configuration?.Version == null; i++)
            {
                EngineLoop.Tick();
            }
            Assert.NotNull(configuration?.Version);
            return configuration;
        }

        [Fact]
        public void TheShippedLevelsAreNumberedByCategoryAndLinkedInARing()
        {
            // Dictionary values come in no defined order, so the levels are sorted by LevelIndex
            // first.
            var levels = LoadConfiguration().LevelConfigurations.Values.OrderBy(l => l.LevelIndex).ToList();

            // The indices must run 1 to Count with no gap and no duplicate.
            Assert.Equal(Enumerable.Range(1, levels.Count), levels.Select(l => l.LevelIndex));
            for (var i = 1; i < levels.Count; i++)
            {
                var sameCategory = levels[i].CategoryId == levels[i - 1].CategoryId;
                // CategoryIndex stays the same within a category and goes up by one at each
                // change, for example 1, 1, 2, 2, 2, 3.
                Assert.Equal(levels[i - 1].CategoryIndex + (sameCategory ? 0 : 1), levels[i].CategoryIndex);
                Assert.Same(levels[i], levels[i - 1].NextLevel);
            }
            Assert.Equal(1, levels[0].CategoryIndex);
            // The last level's NextLevel is the first one, which closes the ring.
            Assert.Same(levels[0], levels[^1].NextLevel);
            Assert.All(levels, l => Assert.Equal(101, l.LevelConfigData.PercentPositions.Length));
        }

        [Fact]
        public void ABetterResultReplacesTheSaveAndTheFirstWinMovesTheLastCompletedLevel()
        {
            var levels = LoadConfiguration().LevelConfigurations.Values.OrderBy(l => l.LevelIndex).ToList();
            var feed = new Feed();
            var saves = new List<UserSaveData<float>>();
            EngineLoop.Run(() =>
            {
                container.BindService<SaveService>();
                container.Bind<IGameCompletedStream<LevelConfigData, float>>().FromInstance(feed);
                container.Bind<IUserSaveDataStream<float>>().FromInstance(feed);
                container.BindStream<UserSaveDataToSaveStream<LevelConfigData, float, float>>();
                container.Resolve<IUserSaveDataToSaveStream<float>>().Subscribe(saves.Add);
            });
            // The percent goes in as the level's save data.
            void Play(int level, UserLevelStatus status, float percent) =>
                feed.Completed.OnNext(new EndGameResult<LevelConfigData, float>(status, levels[level], percent, 0));

            Play(0, UserLevelStatus.Lose, 30);
            // A loss still emits a save, but no level counts as completed.
            Assert.Equal(string.Empty, saves.Last().LastCompletedLevelId);
            Play(0, UserLevelStatus.Win2Stars, 46);
            Assert.Equal(levels[0].Id, saves.Last().LastCompletedLevelId);
            // The winning percent becomes the stored save data.
            Assert.Equal(46, saves.Last().LevelSaveData[levels[0].Id].SaveData);
            Play(0, UserLevelStatus.Win1Star, 58);
            // A one-star result does not replace the stored two stars, even with the higher
            // percent of 58.
            Assert.Equal(UserLevelStatus.Win2Stars, saves.Last().LevelSaveData[levels[0].Id].LevelStatus);
            Play(1, UserLevelStatus.WinPerfect, 50);
            // A win on the next level moves LastCompletedLevelId forward to that level.
            Assert.Equal(levels[1].Id, saves.Last().LastCompletedLevelId);
            Assert.Equal(UserLevelStatus.WinPerfect, saves.Last().LevelSaveData[levels[1].Id].LevelStatus);
        }
    }
}
