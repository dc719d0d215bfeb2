/*
 * A Unit signal observable under its own interface type; no payload is carried.
 */
using UniRx;

namespace ElveMex.Scripts.Levels.Contracts
{
    public interface IWantToExitLevelMenuStream : IObservable<Unit>
    {
    }
}
