/*
 * Relays items passed to TryRefresh to the current subscribers through a plain Subject. Nothing is
 * buffered, so an item sent before a subscription is missed.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class WantToRefreshGraphicalItemStream<T>
        : IWantToRefreshGraphicalItemStream<T>, IWantRefreshGraphicalItemSetter<T>
    {
        private IObservable<T> stream;

        private readonly Subject<T> wantToRefreshGraphicalItemSubject = new Subject<T>();

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (stream == null)
            {
                stream = wantToRefreshGraphicalItemSubject;
            }

            return stream.Subscribe(observer);
        }

        /// <summary>
        /// Subject.OnNext calls each current subscriber synchronously on the caller's thread.
        /// </summary>
        public void TryRefresh(T item)
        {
            wantToRefreshGraphicalItemSubject.OnNext(item);
        }
    }
}
