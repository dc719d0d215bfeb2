/*
 * A Unit signal observable under its own interface type, adding no members.
 */
using UniRx;

namespace Common.Vibrations.Contracts
{
    public interface ISimpleHeavyVibrationStream : IObservable<Unit>
    {
    }
}
