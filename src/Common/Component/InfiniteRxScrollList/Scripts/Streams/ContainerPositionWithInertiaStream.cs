/*
 * Produces the coasting positions of the container after the pointer is released. Every frame it
 * records how far the container moved since the previous frame; on release that last vertical
 * movement becomes the starting speed, which decays each frame and is added to the container's
 * current position. The latest popped first and last elements cancel the coast when the list is
 * already at its top or bottom end, and the coast stops when the button is held again, the
 * container is disabled, or the first element reaches the top limit.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class ContainerPositionWithInertiaStream<T> : IContainerPositionWithInertiaStream
        where T : IPopable
    {
        /// <summary>
        /// Per-frame decay factor; a starting speed of 0.1 falls below the 0.001 cut-off after
        /// about 150 frames.
        /// </summary>
        private const float Inertia = 0.97f;
        private IObservable<Vector3> stream;

        [Inject] private IFirstElementIsAtLimitStream firstElementIsAtLimitStream;
        [Inject(Id = "InfiniteRxScrollList/Container")] private RectTransform containerRectTransform;
        [Inject(Id = "InfiniteRxScrollList/Mask")] private RectTransform rectMaskTransform;
        [Inject] private IPoppedFirstStream<T> poppedFirstStream;
        [Inject] private IPoppedLastStream<T> poppedLastStream;
        [Inject] private IDepoppedFirstStream<T> depoppedFirstStream;
        [Inject] private IDepoppedLastStream<T> depoppedLastStream;
        [Inject(Id = "InfiniteRxScrollList/Camera")] private Camera camera;

        public IDisposable Subscribe(IObserver<Vector3> observer)
        {
            if (stream == null)
            {
                // Scan starts with a null Position so the first frame gives a zero delta. First
                // and last elements start as default and return to default on depop, so
                // WithLatestFrom has a value from the start and the end checks are skipped while
                // no end element is known. Switch replaces a running coast with the one from a
                // newer release.
                stream = Observable.EveryUpdate()
                    .Scan(new PositionAndDelta(), (positionAndDelta, _) => positionAndDelta.Position.HasValue
                        ? new PositionAndDelta
                        {
                            Delta = containerRectTransform.position - positionAndDelta.Position.Value,
                            Position = containerRectTransform.position
                        }
                        : new PositionAndDelta
                        {
                            Delta = Vector3.zero,
                            Position = containerRectTransform.position
                        })
                    .Where(_ => camera.isActiveAndEnabled)
                    .Where(_ => Input.GetMouseButtonUp(0))
                    .Select(posAndDelta => posAndDelta.Delta)
                    .WithLatestFrom(
                        Observable.CombineLatest(
                            poppedFirstStream.Merge(depoppedFirstStream.Select(_ => (T)default)).StartWith((T)default),
                            poppedLastStream.Merge(depoppedLastStream.Select(_ => (T)default)).StartWith((T)default),
                            (first, last) => new FirstAndLastElementStruct { LastElt = last, FirstElt = first }),
                        SquashInertiaIfAboveLimit)
                    .Where(_ => Input.GetMouseButtonUp(0))
                    .Select(initialSpeed => Observable.EveryUpdate()
                        .Where(_ => camera.isActiveAndEnabled)
                        .Scan(initialSpeed.y, (speed, _) => speed * Inertia)
                        .TakeWhile(speed => Mathf.Abs(speed) > 0.001f)
                        .Select(speed => containerRectTransform.position + new Vector3(0, speed, 0))
                        .TakeUntil(Observable.Merge(
                            Observable.EveryUpdate()
                                .Where(_ => Input.GetMouseButton(0))
                                .AsUnitObservable(),
                            containerRectTransform.OnDisableAsObservable(),
                            firstElementIsAtLimitStream.Where(val => val)
                                .AsUnitObservable())
                        ))
                    .Switch();
            }

            return stream.Subscribe(observer);
        }

        /// <summary>
        /// Sets the speed to zero when the first element is flagged IsFirst and its top edge,
        /// shifted by minus the speed, would lie below the mask's top, or when the last element is
        /// flagged IsLast and its bottom edge, shifted the same way, would lie above the mask's
        /// bottom; otherwise the speed passes through.
        /// </summary>
        private Vector3 SquashInertiaIfAboveLimit(Vector3 initialSpeed, FirstAndLastElementStruct firstAndLast)
        {
            var first = firstAndLast.FirstElt;
            var last = firstAndLast.LastElt;
            if (first?.IsFirst ?? false)
            {
                var wishedTopLeft = first.RectTransform.TransformPoint(first.RectTransform.rect.max);
                var limitTopLeft = rectMaskTransform.TransformPoint(rectMaskTransform.rect.max);
                // For example a first-element top at y 4.9, a mask top at 5 and a speed of 0.2
                // give 4.7 < 5, so there is no coast.
                if (wishedTopLeft.y - initialSpeed.y < limitTopLeft.y)
                {
                    return Vector3.zero;
                }
            }

            if (last?.IsLast ?? false)
            {
                var wishedBottomRight = last.RectTransform.TransformPoint(last.RectTransform.rect.min);
                var limitBottomRight = rectMaskTransform.TransformPoint(rectMaskTransform.rect.min);

                if (wishedBottomRight.y - initialSpeed.y > limitBottomRight.y)
                {
                    return Vector3.zero;
                }
            }

            return initialSpeed;
        }

        private struct FirstAndLastElementStruct
        {
            public T FirstElt;
            public T LastElt;
        }

        private struct PositionAndDelta
        {
            public Vector3? Position;
            public Vector3 Delta;
        }
    }
}
