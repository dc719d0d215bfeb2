/*
 * Plays a Success haptic through NiceVibrations each time the injected stream emits, subscribing
 * on Initialize and stopping on Dispose.
 */
using Common.Vibrations.Contracts;
using Common.Zenject;
using MoreMountains.NiceVibrations;
using UniRx;
using Zenject;

namespace Common.Vibrations.Controllers
{
    public class HapticSuccessVibrationController : AbstractController
    {
        [Inject] private IHapticSuccessVibrationStream hapticSuccessVibrationStream;

        protected override void InitializeController()
        {
            // The payload is discarded; Do triggers the vibration and the empty Subscribe keeps
            // the chain running.
            hapticSuccessVibrationStream
                .Do(_ => Vibrate())
                .Subscribe().AddTo(Disposable);
        }

        private static void Vibrate()
        {
            MMVibrationManager.Haptic(HapticTypes.Success);
        }
    }
}
