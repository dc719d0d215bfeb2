/*
 * Unit observable kept apart from other Unit streams by its type.
 */
using UniRx;

namespace Transitions.Streams
{
    public interface IExitAppStream : IObservable<Unit>
    {
    }
}
