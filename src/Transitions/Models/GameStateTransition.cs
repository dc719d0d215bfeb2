/*
 * Immutable pair of the state the game left and the state it entered, built by
 * GameStateTransitionController.
 */
namespace Transitions.Models
{
    public struct GameStateTransition
    {
        public readonly GameState PreviousState;
        public readonly GameState CurrentState;

        public GameStateTransition(GameState previousState, GameState currentState)
        {
            PreviousState = previousState;
            CurrentState = currentState;
        }
    }
}
