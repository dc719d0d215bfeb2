/*
 * Holds the position correction that dragging adds to the container, starting at zero and replaced
 * by each SetCorrection call.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using UniRx;
using UnityEngine;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class ContainerPositionCorrectionStream : IContainerPositionCorrectionStream, IContainerPositionCorrectionSetter
    {
        private IObservable<Vector3> stream;
        /// <summary>
        /// A BehaviorSubject replays its latest value to new subscribers, so the drag CombineLatest
        /// in ContainerPositionStream can emit from its first held frame.
        /// </summary>
        private readonly BehaviorSubject<Vector3> containerPositionCorrectionSubject = new BehaviorSubject<Vector3>(Vector3.zero);

        public IDisposable Subscribe(IObserver<Vector3> observer)
        {
            if (stream == null)
            {
                stream = containerPositionCorrectionSubject;
            }

            return stream.Subscribe(observer);
        }

        public void SetCorrection(Vector3 correction)
        {
            containerPositionCorrectionSubject.OnNext(correction);
        }
    }
}
