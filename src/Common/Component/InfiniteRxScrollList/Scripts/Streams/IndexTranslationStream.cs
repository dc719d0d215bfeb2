/*
 * Relays each integer passed to SetTranslation through a plain Subject; unlike the correction
 * stream it has no initial value and no replay, so subscribers see only values set after they
 * subscribe.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class IndexTranslationStream : IIndexTranslationStream, IIndexTranslationSetter
    {
        private IObservable<int> stream;
        private readonly Subject<int> indexTranslationSubject = new Subject<int>();

        public IDisposable Subscribe(IObserver<int> observer)
        {
            if (stream == null)
            {
                stream = indexTranslationSubject;
            }

            return stream.Subscribe(observer);
        }

        public void SetTranslation(int val)
        {
            indexTranslationSubject.OnNext(val);
        }
    }
}
