/*
 * Game flow states: a loading state, then an Enter, Ready and Exit phase for each of the splash,
 * in-game, end-game and level-menu screens. Values are implicit from zero, so inserting a member
 * shifts every value after it.
 */
namespace Transitions.Models
{
    public enum GameState {
        Loading,
        SplashEnter,
        SplashReady,
        SplashExit,

        InGameEnter,
        InGameReady,
        InGameExit,
        
        EndGameEnter,
        EndGameReady,
        EndGameExit,

        LevelMenuEnter,
        LevelMenuReady,
        LevelMenuExit
    }
}
