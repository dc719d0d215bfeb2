/*
 * Combines the latest minimum element size with each wished position from the horizontal lock
 * stream and limits how far one emission may move the container vertically; while the container is
 * inactive in the hierarchy the wished position passes through unchanged.
 */
using System;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class ClampContainerPositionMovementWithMinElementSizeStream : IClampContainerPositionMovementWithMinElementSizeStream
    {
        private IObservable<Vector3> stream;

        [Inject] private IMinElementSizeStream minElementSizeStream;
        [Inject] private IDoNotAllowHorizontalScrollContainerPositionStream containerPositionStream;
        [Inject(Id = "InfiniteRxScrollList/Container")] private RectTransform rectTransform;

        public IDisposable Subscribe(IObserver<Vector3> observer)
        {
            if (stream == null)
            {
                // The bound is minElementSize turned into world units along the container's x
                // axis: with a size of 100 and a world scale of 0.01 the bound is 1, so a wished
                // move of +3 in y becomes +1. Only y is clamped.
                stream = Observable.CombineLatest(minElementSizeStream, containerPositionStream,
                    (minElementSize, wishedPosition) => rectTransform.gameObject.activeInHierarchy
                        ? new Vector3(
                            rectTransform.position.x,
                            rectTransform.position.y + Mathf.Clamp(
                                wishedPosition.y - rectTransform.position.y,
                                -rectTransform.TransformVector(Vector3.right * minElementSize).x,
                                rectTransform.TransformVector(Vector3.right * minElementSize).x),
                            rectTransform.position.z)
                        : wishedPosition
                );
            }

            return stream.Subscribe(observer);
        }
    }
}
