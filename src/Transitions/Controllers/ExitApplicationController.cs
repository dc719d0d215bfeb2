/*
 * Quits the application whenever the exit-app stream emits, for as long as the subscription is
 * held by the controller's Disposable.
 */
using Common.Zenject;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace Transitions.Controllers
{
    public class ExitApplicationController : AbstractController
    {
        [Inject] private IExitAppStream exitAppStream;

        protected override void InitializeController()
        {
            exitAppStream.Subscribe(_ => { QuitApplication(); }).AddTo(Disposable);
        }

        private void QuitApplication()
        {
            // Unity ignores Application.Quit while running in the editor.
            Application.Quit();
        }
    }
}
