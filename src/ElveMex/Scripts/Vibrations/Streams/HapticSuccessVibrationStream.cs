/*
 * A hot Unit stream behind IHapticSuccessVibrationStream; Describe returns Observable.Never, so it
 * neither emits nor completes.
 */
using Common.Reactive;
using Common.Vibrations.Contracts;
using UniRx;

namespace ElveMex.Scripts.Vibrations.Streams
{
    public class HapticSuccessVibrationStream : AbstractHotStream<Unit>, IHapticSuccessVibrationStream
    {
        protected override IObservable<Unit> Describe()
        {
            return Observable.Never<Unit>().AsUnitObservable();
        }
    }
}
