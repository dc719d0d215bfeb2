/*
 * Computes the end-of-game result for the level just played, from that level's configuration.
 */
using Configuration.Models;
using Transitions.Models;

namespace Transitions.Services
{
    public interface IGameService<TLevelConfigData, TLevelResultData>
    {
        EndGameResult<TLevelConfigData, TLevelResultData> ComputeGameResult(
            ILevelConfiguration<TLevelConfigData> currentLevel);
    }
}
