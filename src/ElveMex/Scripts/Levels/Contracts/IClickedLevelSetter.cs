/*
 * Receives the level configuration that the user selected.
 */
using Configuration.Models;

namespace ElveMex.Scripts.Levels.Contracts
{
    public interface IClickedLevelSetter<TLevelConfigData>
    {
        void SetSelectedLevel(ILevelConfiguration<TLevelConfigData> configuration);
    }
}
