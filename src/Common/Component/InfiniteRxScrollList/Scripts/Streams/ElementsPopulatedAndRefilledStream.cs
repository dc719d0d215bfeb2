/*
 * Signals through a plain Subject each time SetPopulatedAndRefilled is called; it carries no value
 * and no replay, so subscribers see only calls made after they subscribe.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class ElementsPopulatedAndRefilledStream : IElementsPopulatedAndRefilledStream, IElementsPopulatedAndRefilledSetter
    {
        private IObservable<Unit> stream;
        private readonly Subject<Unit> elementsPopulatedAndRefilledSubject = new Subject<Unit>();

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                stream = elementsPopulatedAndRefilledSubject;
            }

            return stream.Subscribe(observer);
        }

        public void SetPopulatedAndRefilled()
        {
            elementsPopulatedAndRefilledSubject.OnNext(Unit.Default);
        }
    }
}
