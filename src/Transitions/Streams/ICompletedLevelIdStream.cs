/*
 * Observable of int values, given its own type for injection.
 */
namespace Transitions.Streams
{
    public interface ICompletedLevelIdStream : IObservable<int>
    {
    }
}
