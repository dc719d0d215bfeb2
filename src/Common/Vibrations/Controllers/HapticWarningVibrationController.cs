/*
 * Plays a Warning haptic through NiceVibrations each time the injected stream emits, subscribing
 * on Initialize and stopping on Dispose.
 */
using Common.Vibrations.Contracts;
using Common.Zenject;
using MoreMountains.NiceVibrations;
using UniRx;
using Zenject;

namespace Common.Vibrations.Controllers
{
    public class HapticWarningVibrationController : AbstractController
    {
        [Inject] private IHapticWarningVibrationStream hapticWarningVibrationStream;

        protected override void InitializeController()
        {
            // The payload is discarded; the subscription lives in the base class Disposable until
            // disposal.
            hapticWarningVibrationStream
                .Do(_ => Vibrate())
                .Subscribe().AddTo(Disposable);
        }
        private static void Vibrate()
        {
            MMVibrationManager.Haptic(HapticTypes.Warning);
        }
    }
}
