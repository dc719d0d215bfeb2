/*
 * A Unit signal observable under its own interface type; no payload is carried.
 */
using UniRx;

namespace Common.Vibrations.Contracts
{
    public interface IHapticWarningVibrationStream : IObservable<Unit>
    {
    }
}
