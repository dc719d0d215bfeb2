/*
 * A hot Unit stream behind ISimpleMediumVibrationStream; Describe returns Observable.Never, so
 * subscribers receive no values and no completion.
 */
using Common.Reactive;
using Common.Vibrations.Contracts;
using UniRx;

namespace ElveMex.Scripts.Vibrations.Streams
{
    public class SimpleMediumVibrationStream : AbstractHotStream<Unit>, ISimpleMediumVibrationStream
    {
        protected override IObservable<Unit> Describe()
        {
            return Observable.Never<Unit>().AsUnitObservable();
        }
    }
}
