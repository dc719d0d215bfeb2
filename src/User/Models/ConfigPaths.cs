/*
 * Central file locations: read-only configuration and localization files under StreamingAssets,
 * and the writable user save file under the persistent data path.
 */
using System.IO;
using UnityEngine;

namespace User.Models
{
    public static class ConfigPaths
    {
        public static readonly string GameStreamingAssetPath = Path.Combine(Application.streamingAssetsPath , "Configuration/gameConfiguration.json");
        /// <summary>
        /// The {0} placeholder must be filled with string.Format before the path is used.
        /// </summary>
        public static readonly string LocalizationStreamingAssetPath = Path.Combine(Application.streamingAssetsPath , "Localization/messages-{0}.json");
     
        /// <summary>
        /// Being a method, it reads persistentDataPath at each call rather than once during static
        /// initialization.
        /// </summary>
        public static string UserSaveDataPath()
        {
            return Path.Combine(Application.persistentDataPath , "userSaveData.json");
        }
    }
}
