/*
 * A hot Unit stream behind ISimpleHeavyVibrationStream; Describe returns Observable.Never, so it
 * never emits and never completes.
 */
using Common.Reactive;
using Common.Vibrations.Contracts;
using UniRx;

namespace ElveMex.Scripts.Vibrations.Streams
{
    public class SimpleHeavyVibrationStream : AbstractHotStream<Unit>, ISimpleHeavyVibrationStream
    {
        protected override IObservable<Unit> Describe()
        {
            return Observable.Never<Unit>().AsUnitObservable();
        }
    }
}
