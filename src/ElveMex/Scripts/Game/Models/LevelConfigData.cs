/*
 * Per-level data read from JSON, where PercentPositions comes from the "pp" key.
 * GameHintController reads its entry at index 50 to place the hint.
 */
using System;
using Newtonsoft.Json;

namespace ElveMex.Scripts.Game.Models
{
    [Serializable]
    public struct LevelConfigData
    {
        [JsonProperty("pp")] public readonly int[] PercentPositions;

        public LevelConfigData(int[] percentPositions)
        {
            PercentPositions = percentPositions;
        }
    }
}
