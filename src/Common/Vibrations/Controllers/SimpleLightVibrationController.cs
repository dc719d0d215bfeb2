/*
 * Plays a light-impact haptic through NiceVibrations for each emission of the injected stream,
 * from Initialize until the controller is disposed.
 */
using Common.Vibrations.Contracts;
using Common.Zenject;
using MoreMountains.NiceVibrations;
using UniRx;
using Zenject;

namespace Common.Vibrations.Controllers
{
    public class SimpleLightVibrationController : AbstractController
    {
        [Inject] private ISimpleLightVibrationStream simpleLightVibrationStream;

        protected override void InitializeController()
        {
            // The emitted value is ignored; the subscription is added to Disposable, so base
            // Dispose ends it.
            simpleLightVibrationStream
                .Do(_ => Vibrate())
                .Subscribe().AddTo(Disposable);
        }
        
        private static void Vibrate()
        {
            MMVibrationManager.Haptic(HapticTypes.LightImpact);
        }
    }
}
