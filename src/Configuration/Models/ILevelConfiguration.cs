/*
 * One level's configuration: indexes, ids and typed data, plus a settable NextLevel link.
 * UserCurrentLevelStream follows NextLevel to advance the player.
 */
namespace Configuration.Models
{
    public interface ILevelConfiguration<TLevelConfigData>
    {
        int LevelIndex { get; }
        int CategoryIndex { get; }
        string Id { get; }
        string CategoryId { get; }
        TLevelConfigData LevelConfigData { get; }
        
        ILevelConfiguration<TLevelConfigData> NextLevel { get; set; }
    }
}
