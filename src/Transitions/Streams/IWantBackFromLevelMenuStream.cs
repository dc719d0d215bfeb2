/*
 * Unit observable whose distinct interface type selects it for injection.
 */
using UniRx;

namespace Transitions.Streams
{
    public interface IWantBackFromLevelMenuStream : IObservable<Unit>
    {
    }
}
