/*
 * Tracks the level being played by taking the level configuration from each start-game event,
 * built on the replay-last stream base.
 */
using Common.Reactive;
using Configuration.Models;
using UniRx;
using Zenject;

namespace Transitions.Streams
{
    public class CurrentPlayingLevelStream<TLevelConfigData, TLevelSaveData> : AbstractReplayLastStream<ILevelConfiguration<TLevelConfigData>>,
        ICurrentPlayingLevelStream<TLevelConfigData>
    {
        [Inject] private IStartGameStream<TLevelConfigData, TLevelSaveData> startGameStream;

        protected override IObservable<ILevelConfiguration<TLevelConfigData>> Describe()
        {
            // The saved progress in the start-game data is dropped here; only the configuration
            // goes on.
            return startGameStream
                .Select(startGame => startGame.LevelConfiguration);
        }
    }
}
