/*
 * Shows the level menu animation root when the state becomes LevelMenuEnter and hides it on
 * LevelMenuExit, ignoring all other states.
 */
using Common.Zenject;
using PELNOVAN.GeneratedParameterManipulation.ShowHideAC;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using Zenject;

namespace Transitions.Controllers
{
    public class LevelMenuAnimationRootController : AbstractController
    {
        [Inject(Id = "LevelMenuAnimationRoot")]
        private ShowHideACReceiver showHideAcReceiver;

        [Inject] private ICurrentGameStateStream currentGameStateStream;

        protected override void InitializeController()
        {
            // Only changes of state pass, so the same enter or exit state arriving twice in a row
            // triggers its animation once.
            currentGameStateStream.DistinctUntilChanged().Do(state => Display(state)).Subscribe().AddTo(Disposable);
        }

        private void Display(GameState state)
        {
            if (state == GameState.LevelMenuEnter)
                showHideAcReceiver.ShowSet();
            else if (state == GameState.LevelMenuExit)
                showHideAcReceiver.HideSet();
        }
    }
}
