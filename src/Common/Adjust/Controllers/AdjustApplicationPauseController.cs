/*
 * Forwards app pause and resume to the Adjust Android bridge, but only after Adjust has started.
 */
using Common.Zenject;
using com.adjust.sdk;
using PluginsAdditions.AdjustAdditions.Signals;
using UniRx;
using Zenject;

namespace Common.Adjust.Controllers
{
    public class AdjustApplicationPauseController : AbstractController
    {
        [Inject]
        private IObservable<AdjustInitializedInfo> adjustInitializedStream;
        
        protected override void InitializeController()
        {
            // CombineLatest holds pause states back until an initialization signal arrives, so a
            // pause state seen earlier is delivered then. A true value maps to OnPause and a false
            // value maps to OnResume.
            adjustInitializedStream
                .CombineLatest(Observable.EveryApplicationPause(), (_, pause) => pause)
                .Subscribe(AdjustPause)
                .AddTo(Disposable);
        }

        private void AdjustPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                AdjustAndroid.OnPause();
            }
            else
            {
                AdjustAndroid.OnResume();
            }
        }
    }
}
