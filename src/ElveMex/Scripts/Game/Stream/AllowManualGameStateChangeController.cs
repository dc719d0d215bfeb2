/*
 * Holds a flag that says whether the game state may be changed by hand. On every game-state change
 * it is recomputed as true only for ready states other than InGameReady. SetAllowChange can
 * override it until the next state change.
 */
using System;
using Common.Reactive;
using Common.Zenject;
using ElveMex.Scripts.Game.Components;
using ElveMex.Scripts.Game.Models;
using Transitions.Models;
using Transitions.Services;
using Transitions.Streams;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Game.Stream
{
    public class AllowManualGameStateChangeController : AbstractController, IAllowManualGameStateChangeController
    {
        [Inject] private ICurrentGameStateStream currentGameStateStream;

        /// <summary>
        /// The value true applies until the state stream first emits.
        /// </summary>
        private IReactiveProperty<bool> allowChange = new ReactiveProperty<bool>(true);

        protected override void InitializeController()
        {
            currentGameStateStream.Subscribe(state =>
                    allowChange.Value = GameStateHelper.IsReadyState(state) && state != GameState.InGameReady)
                .AddTo(Disposable);
        }

        public IReactiveProperty<bool> AllowChange => allowChange;
        public void SetAllowChange(bool allow)
        {
            allowChange.Value = allow;
        }
    }
}
