/*
 * Keeps only the vertical part of each wished position from ContainerPositionStream by replacing
 * its x with the container's current x, so dragging and coasting cannot move the list sideways.
 */
using System;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class DoNotAllowHorizontalScrollContainerPositionStream : IDoNotAllowHorizontalScrollContainerPositionStream
    {
        private IObservable<Vector3> stream;

        [Inject] private IContainerPositionStream containerPositionStream;
        [Inject(Id = "InfiniteRxScrollList/Container")] private RectTransform rectTransform;

        public IDisposable Subscribe(IObserver<Vector3> observer)
        {
            if (stream == null)
            {
                // The x is read at each emission, so the container's own x at that moment
                // overrides the wished one.
                stream = containerPositionStream.Select(position => new Vector3(
                    rectTransform.position.x,
                    position.y,
                    position.z
                ));
            }

            return stream.Subscribe(observer);
        }
    }
}
