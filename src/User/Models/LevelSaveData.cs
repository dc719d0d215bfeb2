/*
 * Immutable pair of a level's status and its game-specific save data, stored under a level id in
 * UserSaveData's dictionary.
 */
using Transitions.Models;

namespace User.Models
{
    public class LevelSaveData<TLevelSaveData>
    {
        public readonly UserLevelStatus LevelStatus;
        public readonly TLevelSaveData SaveData;

        public LevelSaveData(UserLevelStatus levelStatus, TLevelSaveData saveData)
        {
            LevelStatus = levelStatus;
            SaveData = saveData;
        }
    }
}
