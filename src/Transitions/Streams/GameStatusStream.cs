/*
 * Derives whether the game is running or paused from pause clicks and from entering InGameReady.
 */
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
            // Pause clicks map to null, which Scan reads as a toggle, while InGameReady maps to
            // Running as a reset. For example, click, click, InGameReady gives Paused, Running,
            // Running. The pause stream's bool value is ignored.
            return Observable.Merge(
                pauseGameStream.Select(_ => (GameStatus?) null),
                currentGameStateStream.Where(state => state == GameState.InGameReady)
                    .Select(_ => (GameStatus?) GameStatus.Running))
                .Scan(GameStatus.Running, (status, reset) => reset ?? (status == GameStatus.Paused ? GameStatus.Running : GameStatus.Paused));
        }
    }
}
