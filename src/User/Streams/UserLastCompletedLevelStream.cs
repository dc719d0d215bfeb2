/*
 * Turns the latest user save data and game configuration into the last level the user completed,
 * as an Optional. Each save-data emission is paired with the newest configuration through
 * CombineLatest. The saved LastCompletedLevelId is then looked up in that configuration's levels.
 */
using Common.Collections;
using Common.Optional;
using Common.Reactive;
using Configuration.Models;
using Configuration.Streams;
using UniRx;
using Zenject;

namespace User.Streams
{
    public class UserLastCompletedLevelStream<TLevelConfigData, TLevelSaveData> : AbstractReplayLastStream
        <Optional<ILevelConfiguration<TLevelConfigData>>>, IUserLastCompletedLevelStream<TLevelConfigData>
    {
        [Inject]
        private ILastUserSaveDataStream<TLevelSaveData> lastUserSaveDataStream;

        [Inject]
        private IGameConfigurationStream<TLevelConfigData> gameConfigurationStream;
        
        /// <summary>
        /// Configurations with a null or empty Version are filtered out, so nothing is emitted
        /// until a versioned configuration arrives; save data alone does not produce output.
        /// </summary>
        protected override IObservable<Optional<ILevelConfiguration<TLevelConfigData>>> Describe()
            => lastUserSaveDataStream.CombineLatest(gameConfigurationStream
                .Where(config => !string.IsNullOrEmpty(config.Version)), GetLevelConfiguration);

        /// <summary>
        /// An id missing from the configuration yields an empty Optional, which
        /// UserCurrentLevelStream turns into the first configured level.
        /// </summary>
        private static Optional<ILevelConfiguration<TLevelConfigData>> GetLevelConfiguration(
            User.Models.UserSaveData<TLevelSaveData> saveData,
            IGameConfiguration<TLevelConfigData> configuration)
            => configuration.LevelConfigurations.GetOptionalValue(saveData.LastCompletedLevelId);
    }
}
