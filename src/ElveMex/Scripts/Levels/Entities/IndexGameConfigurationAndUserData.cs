/*
 * Per-item reinitialize data for the list. Index chooses the entry in Configurations that the item
 * shows, and ItemController treats an index outside the list as a hidden item. Copy makes a new
 * struct with the same field values. The Configurations list itself is shared by reference, so
 * later changes to that list are seen by every copy.
 */
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using Common.Optional;
using ElveMex.Scripts.Game.Models;
using System.Collections.Generic;
using User.Models;
using Configuration.Models;

namespace ElveMex.Scripts.Levels.Entities
{
    public struct IndexGameConfigurationAndUserData : IIndexed, ICopyable<IndexGameConfigurationAndUserData>
    {
        public IList<LevelOrCategory<LevelConfigData>> Configurations;
        public UserSaveData<float> UserSaveData;
        public Optional<ILevelConfiguration<LevelConfigData>> UserCurrentLevel;
        public int Index { get; set; }
        public int InitialStartIndex { get; set; }
        public float MinElementSize { get; set; }
        public IndexGameConfigurationAndUserData Copy()
        {
            return new IndexGameConfigurationAndUserData
            {
                Configurations = Configurations,
                UserSaveData = UserSaveData,
                Index = Index,
                MinElementSize = MinElementSize,
                UserCurrentLevel = UserCurrentLevel,
                InitialStartIndex = InitialStartIndex,
            };
        }
    }

}
