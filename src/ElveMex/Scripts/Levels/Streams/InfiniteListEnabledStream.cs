using Common.Component.InfiniteRxScrollList.Scripts.Streams;
using Common.Reactive;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Levels.Streams
{
    public class InfiniteListEnabledStream : AbstractHotStream<bool>, IInfiniteListEnabledStream
    {
        [Inject]
        private ICurrentGameStateStream currentGameStateStream = default!;
        
        protected override IObservable<bool> Describe()
        {
            return currentGameStateStream
                .Select(state => state == GameState.LevelMenuReady || state == GameState.LevelMenuEnter)
                // Distinct until changed to avoid extra GameState.LevelMenuReady from buttons posing a problem down the line.
                .DistinctUntilChanged();
        }
    }
}
