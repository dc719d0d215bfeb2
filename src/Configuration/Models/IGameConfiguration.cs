/*
 * Game configuration: a version string and level configurations keyed by level Id.
 */
using System.Collections.Generic;

namespace Configuration.Models
{
    public interface IGameConfiguration<TLevelConfigData>
    {
        string Version { get; }
        IDictionary<string, ILevelConfiguration<TLevelConfigData>> LevelConfigurations { get; }
    }
}
