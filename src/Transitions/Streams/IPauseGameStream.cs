/*
 * Observable of bool values under its own injectable interface type.
 */
namespace Transitions.Streams
{
    public interface IPauseGameStream : IObservable<bool>
    {
    }
}
