/*
 * JSON shape of a game configuration, mapping the keys version and levels onto a version string
 * and a list of level entries.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Configuration.Models
{
    [Serializable]
    public class GameConfigurationJson<TLevelConfigData>
    {
        [JsonProperty("version")]
        public string Version { get; set; }
        
        [JsonProperty("levels")]
        public List<LevelConfigurationJson<TLevelConfigData>> LevelConfigurations { get; set; }

    }
}
