/*
 * InGameToLevelMenuStream forwards these only in InGameReady or EndGameReady states.
 */
using UniRx;

namespace Transitions.Streams
{
    public interface IWantPreviousStateStream : IObservable<Unit>
    {
    }
}
