/*
 * Holds the current game configuration as a reactive property for subscribers.
 */
using Configuration.Models;
using UniRx;

namespace Configuration.Streams
{
    public interface IGameConfigurationProperty<TLevelConfigData>
    {
        IReactiveProperty<IGameConfiguration<TLevelConfigData>> CurrentConfiguration { get; }
    }
}
