/*
 * Level configuration model: identifiers, level and category indices, the level's typed data and a
 * link to the following level.
 */
namespace Configuration.Models
{
    internal class LevelConfiguration<TLevelConfigData> : ILevelConfiguration<TLevelConfigData>
    {
        public int LevelIndex { get; private set; }
        
        public int CategoryIndex { get; private set; }
        
        public string Id { get; private set; }
        
        public string CategoryId { get; private set; }

        public TLevelConfigData LevelConfigData { get; private set; }

        /// <summary>
        /// The only public setter, so levels can be chained after all are built; it stays null
        /// where no next level is set.
        /// </summary>
        public ILevelConfiguration<TLevelConfigData> NextLevel { get; set; }


        public LevelConfiguration(string id, string categoryId, TLevelConfigData levelConfigData, int levelIndex, int categoryIndex)
        {
            Id = id;
            CategoryId = categoryId;
            LevelConfigData = levelConfigData;
            LevelIndex = levelIndex;
            CategoryIndex = categoryIndex;
        }

        /// <summary>
        /// Leaves every property at its default: null for references, zero for indices.
        /// </summary>
        public LevelConfiguration()
        {
        }
    }
}
