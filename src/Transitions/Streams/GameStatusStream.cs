using System;
using Common.Reactive;
using Transitions.Models;
using UniRx;
using Zenject;

namespace Transitions.Streams
{
    public class GameStatusStream : AbstractHotStream<GameStatus>, IGameStatusStream
    {
        [Inject] private IPauseGameStream pauseGameStream;
        [Inject] private ICurrentGameStateStream currentGameStateStream;

        protected override IObservable<GameStatus> Describe()
        {
            return Observable.Merge(
                pauseGameStream.Select(paused => paused ? GameStatus.Paused : GameStatus.Running),
                currentGameStateStream.Where(state => state == GameState.InGameReady)
                    .Select(_ => GameStatus.Running));
        }
    }
}
