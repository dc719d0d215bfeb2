/*
 * Produces the end-game result each time the end-game trigger fires, by asking the game service to
 * compute it for the level currently being played.
 */
using Common.Reactive;
using Configuration.Models;
using Transitions.Models;
using Transitions.Services;
using UniRx;
using Zenject;

namespace Transitions.Streams
{
    public class GameCompletedStream<TLevelConfigData, TLevelResultData> :
        AbstractHotStream<EndGameResult<TLevelConfigData, TLevelResultData>>, IGameCompletedStream<TLevelConfigData, TLevelResultData>
    {
        [Inject] private IEndGameTriggerStream endGameTriggerStream;
        [Inject] private IGameService<TLevelConfigData, TLevelResultData> gameService;
        [Inject] private ICurrentPlayingLevelStream<TLevelConfigData> currentPlayingLevelStream;

        protected override IObservable<EndGameResult<TLevelConfigData, TLevelResultData>> Describe()
        {
            // WithLatestFrom pairs each trigger with the last level seen and drops any trigger
            // that comes before a level has been emitted; a new level on its own emits nothing.
            return endGameTriggerStream
                .WithLatestFrom(currentPlayingLevelStream, (_, level) => ComputeResult(level));
        }

        private EndGameResult<TLevelConfigData, TLevelResultData> ComputeResult(ILevelConfiguration<TLevelConfigData> currentLevel)
        {
            return gameService.ComputeGameResult(currentLevel);
        }
    }
}
