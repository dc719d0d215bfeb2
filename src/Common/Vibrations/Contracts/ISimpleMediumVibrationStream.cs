/*
 * A Unit signal observable under its own interface type, with no added members.
 */
using UniRx;

namespace Common.Vibrations.Contracts
{
    public interface ISimpleMediumVibrationStream : IObservable<Unit>
    {
    }
}
