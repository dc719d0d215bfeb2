/*
 * A Unit signal observable, kept apart from the heavy and medium streams only by type.
 */
using UniRx;

namespace Common.Vibrations.Contracts
{
    public interface ISimpleLightVibrationStream : IObservable<Unit>
    {
    }
}
