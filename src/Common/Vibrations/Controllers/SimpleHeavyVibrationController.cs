/*
 * Plays a heavy-impact haptic through NiceVibrations for each emission of the injected stream,
 * from Initialize until the controller is disposed.
 */
using Common.Vibrations.Contracts;
using Common.Zenject;
using MoreMountains.NiceVibrations;
using UniRx;
using Zenject;

namespace Common.Vibrations.Controllers
{
    public class SimpleHeavyVibrationController : AbstractController
    {
        [Inject] private ISimpleHeavyVibrationStream simpleHeavyVibrationStream;
        
        protected override void InitializeController()
        {
            // The emitted value is ignored; Do triggers the vibration and the empty Subscribe
            // keeps the chain running.
            simpleHeavyVibrationStream
                .Do(_ => Vibrate())
                .Subscribe().AddTo(Disposable);
        }
        
        private static void Vibrate()
        {
            MMVibrationManager.Haptic(HapticTypes.HeavyImpact);
        }
    }
}
