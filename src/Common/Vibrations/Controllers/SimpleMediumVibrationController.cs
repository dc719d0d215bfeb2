/*
 * Plays a medium-impact haptic through NiceVibrations for each emission of the injected stream,
 * from Initialize until the controller is disposed.
 */
using Common.Vibrations.Contracts;
using Common.Zenject;
using MoreMountains.NiceVibrations;
using UniRx;
using Zenject;

namespace Common.Vibrations.Controllers
{
    public class SimpleMediumVibrationController : AbstractController
    {
        [Inject] private ISimpleMediumVibrationStream simpleMediumVibrationStream;
        
        protected override void InitializeController()
        {
            // The emitted value is ignored; the subscription is added to Disposable, so base
            // Dispose ends it.
            simpleMediumVibrationStream
                .Do(_ => Vibrate())
                .Subscribe().AddTo(Disposable);
        }

        private static void Vibrate()
        {
            MMVibrationManager.Haptic(HapticTypes.MediumImpact);
        }
    }
}
