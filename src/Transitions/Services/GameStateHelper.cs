/*
 * Sorts game states by phase. Each of the four screens (splash, in-game, end game and level menu)
 * has an enter, a ready and an exit state, and each method tests one of these phases across all
 * four screens.
 */
using Transitions.Models;

namespace Transitions.Services
{
    public static class GameStateHelper
    {
        /// <summary>
        /// A state outside the listed ones, such as Loading, is false in all three methods, so none
        /// of them places it in a phase.
        /// </summary>
        public static bool IsEnterState(GameState state)
        {
            switch (state)
            {
                case GameState.SplashEnter:
                case GameState.InGameEnter:
                case GameState.EndGameEnter:
                case GameState.LevelMenuEnter:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsExitState(GameState state)
        {
            switch (state)
            {
                case GameState.SplashExit:
                case GameState.InGameExit:
                case GameState.EndGameExit:
                case GameState.LevelMenuExit:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsReadyState(GameState state)
        {
            switch (state)
            {
                case GameState.SplashReady:
                case GameState.InGameReady:
                case GameState.EndGameReady:
                case GameState.LevelMenuReady:
                    return true;
                default:
                    return false;
            }
        }
    }
}
