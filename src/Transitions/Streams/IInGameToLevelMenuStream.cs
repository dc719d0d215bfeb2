/*
 * Implemented by InGameToLevelMenuStream, which merges back-to-menu clicks with filtered requests.
 */
using UniRx;

namespace Transitions.Streams
{
    public interface IInGameToLevelMenuStream : IObservable<Unit>
    {
    }
}
