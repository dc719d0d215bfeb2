/*
 * Root object of the user save file: the id of the last completed level plus per-level save data
 * keyed by level id.
 */
using System.Collections.Generic;

namespace User.Models
{
    public class UserSaveData<TLevelSaveData>
    {
        public string LastCompletedLevelId;
        public IDictionary<string, LevelSaveData<TLevelSaveData>> LevelSaveData;

        /// <summary>
        /// Leaves both fields null. As a public parameterless constructor, Json.NET uses it when
        /// reading the save file back.
        /// </summary>
        public UserSaveData()
        {
        }
        
        public UserSaveData(IDictionary<string, LevelSaveData<TLevelSaveData>> levelSaveData)
        {
            LevelSaveData = levelSaveData;
            // Empty string rather than null, so a fresh save holds a non-null last-completed id.
            LastCompletedLevelId = string.Empty;
        }
        
        public UserSaveData(IDictionary<string, LevelSaveData<TLevelSaveData>> levelSaveData, string lastCompletedLevelId)
        {
            LevelSaveData = levelSaveData;
            LastCompletedLevelId = lastCompletedLevelId;
        }

        /// <summary>
        /// Default state: an empty level dictionary and an empty last-completed id, with neither
        /// one null.
        /// </summary>
        public static UserSaveData<TLevelSaveData> CreateDefault()
        {
            return new UserSaveData<TLevelSaveData>(new Dictionary<string, LevelSaveData<TLevelSaveData>>());
        }
    }
}
