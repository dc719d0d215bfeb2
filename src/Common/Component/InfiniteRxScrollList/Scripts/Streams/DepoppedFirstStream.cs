/*
 * Relays each element given to NotifyFirstDepopped to current subscribers through a plain Subject
 * without replay, so later subscribers miss earlier depops. The inertia and top-limit streams use
 * it to forget the first element.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class DepoppedFirstStream<T> : IDepoppedFirstStream<T>, IDepoppedFirstSetter<T>
        where T : IPopable
    {
        private readonly Subject<T> subject = new Subject<T>();
        private IObservable<T> stream;

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (stream == null)
            {
                stream = subject;
            }

            return stream.Subscribe(observer);
        }

        public void NotifyFirstDepopped(T popable)
        {
            subject.OnNext(popable);
        }
    }
}
