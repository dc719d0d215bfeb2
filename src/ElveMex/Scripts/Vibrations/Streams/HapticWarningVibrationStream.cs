/*
 * A hot Unit stream behind IHapticWarningVibrationStream; Describe returns Observable.Never, so
 * subscribers receive no values and no completion.
 */
using Common.Reactive;
using Common.Vibrations.Contracts;
using UniRx;

namespace ElveMex.Scripts.Vibrations.Streams
{
    public class HapticWarningVibrationStream : AbstractHotStream<Unit>, IHapticWarningVibrationStream
    {
        protected override IObservable<Unit> Describe()
        {
            return Observable.Never<Unit>().AsUnitObservable();
        }
    }
}
