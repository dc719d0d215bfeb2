/*
 * Produces the container's wished world position by merging pointer dragging with the inertia
 * stream that takes over after release. A drag starts on a left-button press inside the mask while
 * the container is active in the hierarchy and the camera is active, and emits on held frames
 * until the button is released. Each drag position is the container's position at the press, plus
 * the pointer's world displacement since the press, plus the latest correction.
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
    public class ContainerPositionStream : IContainerPositionStream
    {
        private IObservable<Vector3> stream;

        [Inject] private IContainerPositionWithInertiaStream containerPositionWithInertiaStream;
        [Inject] private IContainerPositionCorrectionStream containerPositionCorrectionStream;
        [Inject(Id = "InfiniteRxScrollList/Container")] private RectTransform rectContainerTransform;
        [Inject(Id = "InfiniteRxScrollList/Mask")] private RectTransform rectMaskTransform;
        [Inject(Id = "InfiniteRxScrollList/Camera")] private Camera camera;

        /// <summary>
        /// Time the container last became active in the hierarchy, or -1 while it is inactive; it
        /// is updated every frame before any filter, and drag positions are held back until more
        /// than one second after activation, e.g. active at 5.0 means frames at 5.5 emit nothing.
        /// </summary>
        private float startTime = -1.0f;

        public IDisposable Subscribe(IObserver<Vector3> observer)
        {
            if (stream == null)
            {
                // Switch keeps only the newest press, so a new drag disposes the previous one;
                // Merge lets inertia positions reach the same subscribers.
                stream = Observable.Merge(
                    Observable.Switch(
                        Observable.EveryUpdate()
                            .Do(_ => { startTime = rectContainerTransform.gameObject.activeInHierarchy ? startTime == -1.0f ? Time.time : startTime : -1.0f; })
                            .Where(_ => rectContainerTransform.gameObject.activeInHierarchy)
                            .Where(_ => Input.GetMouseButtonDown(0))
                            .Where(_ => camera.isActiveAndEnabled
                                        && RectTransformUtility.RectangleContainsScreenPoint(rectMaskTransform, Input.mousePosition, camera))
                            .Select(_ =>
                            {
                                RectTransformUtility.ScreenPointToWorldPointInRectangle(
                                    rectContainerTransform,
                                    Input.mousePosition,
                                    camera,
                                    out var initialGlobalMousePos);
                                return initialGlobalMousePos;
                            })
                            .Select(initialGlobalMousePos =>
                            {
                                // Captured once per press, so the drag is measured from where the
                                // container was at that moment, not where it is each frame.
                                var initialRectPosition = rectContainerTransform.position;
                                return Observable.CombineLatest(
                                        Observable.EveryUpdate()
                                            .Where(_ => Input.GetMouseButton(0)
                                                        && camera.isActiveAndEnabled
                                                        && Time.time - startTime > 1.0f),
                                        containerPositionCorrectionStream,
                                        (_, correction) =>
                                        {
                                            RectTransformUtility.ScreenPointToWorldPointInRectangle(
                                                rectContainerTransform,
                                                Input.mousePosition,
                                                camera,
                                                out var globalMousePos);

                                            // With the container at y 2 when pressed, the pointer
                                            // pressed at world y 1 and now at 1.5, and a
                                            // correction of 0, the result has y 2.5.
                                            return initialRectPosition
                                                   + correction
                                                   + globalMousePos
                                                   - initialGlobalMousePos;
                                        })
                                    .TakeUntil(Observable.EveryUpdate()
                                        .Where(_ => Input.GetMouseButtonUp(0)));
                            })
                    ),
                    containerPositionWithInertiaStream
                );
            }

            return stream.Subscribe(observer);
        }
    }
}
