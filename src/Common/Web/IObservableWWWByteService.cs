/*
 * Returns an observable of byte arrays for the given URL.
 */
using UniRx;

namespace Common.Web
{
    public interface IObservableWWWByteService
    {
        IObservable<byte[]> Get(string url);
    }
}
