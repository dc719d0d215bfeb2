/*
 * A hot Unit stream behind IHapticSelectionVibrationStream; Describe returns Observable.Never, so
 * it never emits and never completes.
 */
using Common.Reactive;
using Common.Vibrations.Contracts;
using UniRx;

namespace ElveMex.Scripts.Vibrations.Streams
{
    public class HapticSelectionVibrationStream : AbstractHotStream<Unit>, IHapticSelectionVibrationStream
    {
        protected override IObservable<Unit> Describe()
        {
            return Observable.Never<Unit>().AsUnitObservable();
        }
    }
}
