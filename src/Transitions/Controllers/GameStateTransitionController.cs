/*
 * Turns the stream of single game states into previous-to-current pairs and keeps the latest pair
 * in a reactive property that both implemented interfaces expose.
 */
using System;
using Common.Zenject;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using Zenject;

namespace Transitions.Controllers
{
    public class GameStateTransitionController : AbstractController, IGameStateTransitionStream, IGameStateTransitionProperty
    {
        [Inject] private ICurrentGameStateStream currentGameStateStream;

        private IReactiveProperty<GameStateTransition> lastTransition =
            new ReactiveProperty<GameStateTransition>(new GameStateTransition(GameState.Loading, GameState.Loading));

        protected override void InitializeController()
        {
            // Scan carries the last pair forward: after Loading, SplashEnter and then SplashReady,
            // the pairs are Loading to SplashEnter, then SplashEnter to SplashReady.
            currentGameStateStream
                .Scan(new GameStateTransition(GameState.Loading, GameState.Loading),
                    (transition, state) => new GameStateTransition(transition.CurrentState, state))
                .Do(transition => lastTransition.Value = transition)
                .Subscribe()
                .AddTo(Disposable);
        }

        public IDisposable Subscribe(IObserver<GameStateTransition> observer)
        {
            // Subscribers go through the reactive property, so they first receive the pair it
            // currently holds, which is Loading to Loading before any state arrives.
            return lastTransition.Subscribe(observer);
        }

        public IReactiveProperty<GameStateTransition> LastTransition => lastTransition;
    }
}
