/*
 * Fetches a URL's text through UniRx's ObservableWWW.Get, behind the same interface as the
 * UnityWebRequest-based service.
 */
using System;
using UniRx;

namespace Common.Web
{
    public class ObservableWwwService : IObservableWWWService
    {
        public IObservable<string> Get(string url)
        {
            return ObservableWWW.Get(url);
        }
    }
}
