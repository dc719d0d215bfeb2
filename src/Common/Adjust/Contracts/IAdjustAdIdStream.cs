/*
 * Gives an observable of strings its own interface type, adding no members.
 */
namespace Common.Adjust.Contracts
{
    public interface IAdjustAdIdStream : IObservable<string>
    {
    }
}
