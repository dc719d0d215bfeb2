/*
 * Forwards positions from the injected limiting stream only once the camera is active and enabled.
 * The camera's state is polled every frame, and each change to true switches to a fresh
 * subscription of that stream.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using Common.Reactive;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class ScrollToElementPositionStream<T1>
        : AbstractHotStream<Vector3>, IScrollToElementPositionStream
        where T1: IIndexed, ICopyable<T1>
    {
        private IObservable<Vector3> stream;

        [Inject]
        private ILimitContainerBetweenFirstAndLastItemVerticallyWithElasticityTopDownStream
            unconstrainedPositionStream;

        [Inject(Id = "InfiniteRxScrollList/Camera")]
        private Camera camera;

        protected override IObservable<Vector3> Describe()
        {
            return Observable.EveryUpdate()
                .Select(_ => camera.isActiveAndEnabled)
                .DistinctUntilChanged()
                .Where(b => b)
                .Select(_ => unconstrainedPositionStream)
                .Switch();
        }
    }
}
