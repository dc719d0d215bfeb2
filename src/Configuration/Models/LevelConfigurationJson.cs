/*
 * JSON shape of one level entry, reading the keys id, cid and data into the level id, category id
 * and typed level data.
 */
using System;
using Newtonsoft.Json;

namespace Configuration.Models
{
    [Serializable]
    public class LevelConfigurationJson<TLevelConfigData>
    {
        [JsonProperty("id")]
        public string LevelId { get; set; }
        
        [JsonProperty("cid")]
        public string CategoryId { get; set; }
        
        [JsonProperty("data")]
        public TLevelConfigData LevelConfigData { get; set; }
    }
}
