/*
 * A Unit signal observable, distinct from the other haptic streams only by its type.
 */
using UniRx;

namespace Common.Vibrations.Contracts
{
    public interface IHapticSuccessVibrationStream : IObservable<Unit>
    {
    }
}
