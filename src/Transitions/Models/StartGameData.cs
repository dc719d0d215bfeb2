/*
 * Bundles the level about to start with its saved progress. StartGameStream looks that progress up
 * by the level's id and wraps it in an Optional, so a level can start without saved data.
 */
using Common.Optional;
using Configuration.Models;
using User.Models;

namespace Transitions.Models
{
    public struct StartGameData<TLevelConfigData, TLevelSaveData>
    {
        public readonly ILevelConfiguration<TLevelConfigData> LevelConfiguration;
        public readonly Optional<LevelSaveData<TLevelSaveData>> LevelSaveData;

        public StartGameData(ILevelConfiguration<TLevelConfigData> levelConfiguration,
            Optional<LevelSaveData<TLevelSaveData>> levelSaveData)
        {
            LevelConfiguration = levelConfiguration;
            LevelSaveData = levelSaveData;
        }
    }
}
