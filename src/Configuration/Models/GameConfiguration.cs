/*
 * Game configuration model holding a version string and levels keyed by string, read-only from
 * outside once built.
 */
using System.Collections.Generic;

namespace Configuration.Models
{
    internal class GameConfiguration<TLevelConfigData> : IGameConfiguration<TLevelConfigData>
    {
        public string Version { get; private set; }
        public IDictionary<string, ILevelConfiguration<TLevelConfigData>> LevelConfigurations { get; private set; }

        /// <summary>
        /// Leaves Version null but starts with an empty level dictionary, so lookups need no null
        /// check.
        /// </summary>
        public GameConfiguration()
        {
            LevelConfigurations = new Dictionary<string, ILevelConfiguration<TLevelConfigData>>();
        }
        
        public GameConfiguration(string version, IDictionary<string, ILevelConfiguration<TLevelConfigData>> levelConfigurations)
        {
            this.Version = version;
            // Keeps the given dictionary reference as is.
            this.LevelConfigurations = levelConfigurations;
        }
    }
}
