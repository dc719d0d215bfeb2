/*
 * Returns an observable of strings for the given URL.
 */
using UniRx;

namespace Common.Web
{
    public interface IObservableWWWService
    {
        IObservable<string> Get(string url);
    }
}
