/*
 * Broadcasts items reported through NotifyLastPopped through a BehaviorSubject seeded with
 * default(T). Each new subscriber immediately receives the latest reported item, or default(T)
 * before any report.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class PoppedLastStream<T> : IPoppedLastStream<T>, IPoppedLastSetter<T> where T : IPopable
    {
        private IObservable<T> stream;

        private readonly BehaviorSubject<T> subject = new BehaviorSubject<T>(default(T));

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (stream == null)
            {
                stream = subject;
            }

            return stream.Subscribe(observer);
        }

        public void NotifyLastPopped(T popable)
        {
            subject.OnNext(popable);
        }
    }
}
