/*
 * Broadcasts items reported through NotifyFirstPopped to subscribers through a plain Subject. A
 * subscriber therefore sees only items reported after it subscribes. Unlike the last-popped
 * stream, no current value is replayed.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class PoppedFirstStream<T> : IPoppedFirstStream<T>, IPoppedFirstSetter<T> where T : IPopable
    {
        private IObservable<T> stream;

        private readonly Subject<T> subject = new Subject<T>();

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (stream == null)
            {
                stream = subject;
            }

            return stream.Subscribe(observer);
        }

        public void NotifyFirstPopped(T popable)
        {
            subject.OnNext(popable);
        }
    }
}
