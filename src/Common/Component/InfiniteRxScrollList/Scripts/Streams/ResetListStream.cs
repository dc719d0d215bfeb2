/*
 * Carries a reset signal: each ResetList call pushes one Unit to the current subscribers through a
 * Subject. A subscriber that joins later receives no earlier signal.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using UniRx;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class ResetListStream : IResetListStream, IResetListSetter
    {
        private IObservable<Unit> stream;

        private readonly Subject<Unit> resetListSubject = new Subject<Unit>();

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
            {
                stream = resetListSubject;
            }

            return stream.Subscribe(observer);
        }

        public void ResetList()
        {
            resetListSubject.OnNext(Unit.Default);
        }
    }
}
