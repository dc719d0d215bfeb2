/*
 * Derives the level the user should play next. It pairs the last completed level with the current
 * game configuration and maps each pair through GetLevelConfig. The result is the level after the
 * last completed one, or that same level when it is the final one. The first configured level is
 * used when nothing has been completed or the saved id is no longer configured.
 */
using System.Linq;
using Common.Collections;
using Common.Optional;
using Common.Reactive;
using Configuration.Models;
using Configuration.Streams;
using UniRx;
using Zenject;

namespace User.Streams
{
    public class UserCurrentLevelStream<TLevelConfigData> : AbstractReplayLastStream
        <ILevelConfiguration<TLevelConfigData>>, IUserCurrentLevelStream<TLevelConfigData>
    {
        [Inject]
        private IUserLastCompletedLevelStream<TLevelConfigData> userLastCompletedLevelStream;
        
        [Inject]
        private IGameConfigurationStream<TLevelConfigData> gameConfigurationStream;
        
        /// <summary>
        /// CombineLatest waits until both sources have emitted, then emits again whenever either
        /// one changes.
        /// </summary>
        protected override IObservable<ILevelConfiguration<TLevelConfigData>> Describe()
            => userLastCompletedLevelStream.CombineLatest(gameConfigurationStream, GetLevelConfig);

        /// <summary>
        /// A level counts as final when its LevelIndex equals the number of configured levels. For
        /// example, with 10 levels, LevelIndex 10 is returned as is, while LevelIndex 4 yields its
        /// NextLevel. First() throws if LevelConfigurations is empty, so at least one level is
        /// required.
        /// </summary>
        private static ILevelConfiguration<TLevelConfigData> GetLevelConfig(
            Optional<ILevelConfiguration<TLevelConfigData>> lastCompletedLevel,
            IGameConfiguration<TLevelConfigData> config) => lastCompletedLevel
                .Select(lastLevel =>
                    config.LevelConfigurations.GetOptionalValue(lastLevel.Id)
                        .Select(level => level.LevelIndex == config.LevelConfigurations.Count
                            ? level
                            : level.NextLevel)
                        .GetValueOrElseGet(() => config.LevelConfigurations.Values.First()))
                .GetValueOrElseGet(() => config.LevelConfigurations.Values.First());
    }
}
