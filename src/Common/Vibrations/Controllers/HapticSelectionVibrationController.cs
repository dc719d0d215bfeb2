/*
 * Plays a Selection haptic through NiceVibrations for each value from the injected stream.
 * Zenject's Initialize call starts the subscription, and Dispose ends it through the base class.
 */
using Common.Vibrations.Contracts;
using Common.Zenject;
using MoreMountains.NiceVibrations;
using UniRx;
using Zenject;

namespace Common.Vibrations.Controllers
{
    public class HapticSelectionVibrationController : AbstractController
    {
        [Inject] private IHapticSelectionVibrationStream hapticSelectionVibrationStream;

        protected override void InitializeController()
        {
            // The emitted value is ignored; only its arrival triggers Vibrate.
            hapticSelectionVibrationStream
                .Do(_ => Vibrate())
                .Subscribe().AddTo(Disposable);
        }

        private static void Vibrate()
        {
            MMVibrationManager.Haptic(HapticTypes.Selection);
        }
    }
}
