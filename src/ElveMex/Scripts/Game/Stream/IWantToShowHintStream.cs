/*
 * A Unit signal observable under its own interface type, adding no members.
 */
using UniRx;

namespace ElveMex.Scripts.Game.Stream
{
    public interface IWantToShowHintStream : IObservable<Unit>
    {
    }
}
