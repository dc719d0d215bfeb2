/*
 * Keeps a bottom-up list inside its mask vertically, so the first item's bottom does not rise
 * above the mask's bottom and the last item's top does not drop below the mask's top. Each edge is
 * tracked only while its item is known: a pop supplies the item and a depop replaces it with
 * default(T). Two branches are merged. One clamps each wished container position at once, adding a
 * small tanh overshoot while the primary mouse button is held. The other runs every frame without
 * the button held and steps the container back toward an open edge by a bounded amount. Null
 * results are dropped before emission.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class LimitContainerBetweenFirstAndLastItemVerticallyWithElasticityBottomUpStream<T>
        : ILimitContainerBetweenFirstAndLastItemVerticallyWithElasticityBottomUpStream
        where T : IPopable
    {
        /// <summary>
        /// Largest pull-back per frame, in the mask's local units. It is converted to world units
        /// through the mask's transform, so scaling the mask scales the step.
        /// </summary>
        private const float ELASTICITY_DEFAULT_VALUE = 60f;
        /// <summary>
        /// Tolerance in world units for treating the first item's bottom as lying exactly on the
        /// mask's bottom.
        /// </summary>
        private const float EPSILON = 0.001f;

        /// <summary>
        /// Built once on the first Subscribe and then reused. Each Subscribe still attaches its own
        /// subscriptions to the sources through the operator chain.
        /// </summary>
        private IObservable<Vector3> stream;

        [Inject]
        private IPoppedFirstStream<T> poppedFirstStream;
        [Inject]
        private IPoppedLastStream<T> poppedLastStream;

        [Inject]
        private IDepoppedFirstStream<T> depoppedFirstStream;
        [Inject]
        private IDepoppedLastStream<T> depoppedLastStream;

        [Inject]
        private IContainerPositionStream containerPositionStream;

        [Inject(Id = "InfiniteRxScrollList/Mask")]
        private RectTransform rectMaskTransform;

        [Inject(Id = "InfiniteRxScrollList/Container")]
        private RectTransform rectContainerTransform;

        public IDisposable Subscribe(IObserver<Vector3> observer)
        {
            // Both item sequences start with default(T), so CombineLatest can fire before any pop.
            // A depop resets an item to default(T), which for a reference type fails the
            // callbacks' null checks. The elasticity branch is filtered out while the primary
            // mouse button is down, so the pull-back only runs after release.
            if (stream == null)
                stream = poppedFirstStream
                    .Merge(depoppedFirstStream
                        .Select(_ => default(T)))
                    .StartWith(default(T))
                    .CombineLatest(poppedLastStream
                            .Merge(depoppedLastStream
                                .Select(_ => default(T)))
                            .StartWith(default(T)),
                        containerPositionStream,
                        ClampContainerPositionAlongFirstAndLastItems)
                    .Merge(poppedFirstStream
                        .Merge(depoppedFirstStream
                            .Select(_ => default(T)))
                        .StartWith(default(T))
                        .CombineLatest(poppedLastStream
                                .Merge(depoppedLastStream
                                    .Select(_ => default(T)))
                                .StartWith(default(T)),
                            Observable.EveryUpdate().AsUnitObservable(),
                            ReturnWithElasticity)
                        .Where(_ => !Input.GetMouseButton(0)))
                    .Where(pos => pos != null)
                    .Select(pos => pos.Value);

            return stream.Subscribe(observer);
        }

        /// <summary>
        /// Called every frame. If the first item's bottom sits above the mask's bottom, it moves
        /// the container down by that gap, capped at the elasticity step. Otherwise it checks the
        /// last item's top against the mask's top the same way. It returns null when neither edge
        /// is open.
        /// </summary>
        private Vector3? ReturnWithElasticity(T first, T last, Unit unit)
        {
            if (first != null && first.IsFirst)
            {
                var firstRectTransformMinPointPosition =
                    first.RectTransform.TransformPoint(first.RectTransform.rect.min);
                var maskRectTransformMinPointPosition =
                    rectMaskTransform.TransformPoint(rectMaskTransform.rect.min);

                if (firstRectTransformMinPointPosition.y > maskRectTransformMinPointPosition.y)
                {
                    var coords = (maskRectTransformMinPointPosition - firstRectTransformMinPointPosition);
                    var maxPositiveClampedElasticity = rectMaskTransform
                        .TransformVector(0, ELASTICITY_DEFAULT_VALUE, 0)
                        .y;

                    // Example at unit scale: the first bottom is at y 100 and the mask bottom at y
                    // 20, so coords.y = -80. That is clamped to -60, so the container drops 60
                    // this frame and the remaining 20 on the next.
                    var clampedCoords = Mathf.Clamp(coords.y, -maxPositiveClampedElasticity,
                        maxPositiveClampedElasticity);

                    return new Vector3(
                        rectContainerTransform.position.x, 
                        rectContainerTransform.position.y + clampedCoords, 
                        rectContainerTransform.position.z);
                }

                // With the first item resting on the bottom edge and the last item also loaded,
                // the last-item check below is skipped. Content shorter than the mask is therefore
                // not pulled up to the top edge.
                if (Math.Abs(firstRectTransformMinPointPosition.y - maskRectTransformMinPointPosition.y) < EPSILON &&
                    last != null && last.IsLast)
                {
                    return null;
                }
            }

            if (last != null && last.IsLast)
            {
                var lastRectTransformMaxPointPosition =
                    last.RectTransform.TransformPoint(last.RectTransform.rect.max);
                var maskRectTransformMaxPointPosition =
                    rectMaskTransform.TransformPoint(rectMaskTransform.rect.max);

                // A gap above the last item's top makes coords.y positive, so the container moves
                // up by at most the step.
                if (lastRectTransformMaxPointPosition.y < maskRectTransformMaxPointPosition.y)
                {
                    var coords = (maskRectTransformMaxPointPosition - lastRectTransformMaxPointPosition);
                    var maxPositiveClampedElasticity = rectMaskTransform
                        .TransformVector(0, ELASTICITY_DEFAULT_VALUE, 0)
                        .y;

                    var clampedCoords = Mathf.Clamp(coords.y, -maxPositiveClampedElasticity,
                        maxPositiveClampedElasticity);

                    return new Vector3(
                        rectContainerTransform.position.x, 
                        rectContainerTransform.position.y + clampedCoords, 
                        rectContainerTransform.position.z);
                }
            }

            return null;
        }

        /// <summary>
        /// Only y is limited; x and z pass through from wishedPosition. The result is null only in
        /// the resting case below, which drops that wished position entirely.
        /// </summary>
        private Vector3? ClampContainerPositionAlongFirstAndLastItems(T first, T last, Vector3 wishedPosition)
        {
            if (first != null && first.IsFirst)
            {
                var firstRectTransformMinPointPosition =
                    first.RectTransform.TransformPoint(first.RectTransform.rect.min);
                // This is where the first item's bottom would be if the container moved to
                // wishedPosition, since the item moves with the container.
                var simulatedFirstRectTransformMinPointPosition = firstRectTransformMinPointPosition +
                                                                  wishedPosition - rectContainerTransform.position;
                var maskRectTransformMinPointPosition =
                    rectMaskTransform.TransformPoint(rectMaskTransform.rect.min);

                if (simulatedFirstRectTransformMinPointPosition.y > maskRectTransformMinPointPosition.y)
                {
                    // While dragging, the container is placed so the edges line up, then offset by
                    // tanh of the overshoot, which stays below one world unit. Example: container
                    // y 0, first bottom -5, mask bottom 0 and wished y 8 give a simulated bottom
                    // of 3. The result is 5 + tanh(3) ≈ 5.995 while held and exactly 5 when not.
                    if (Input.GetMouseButton(0))
                        return new Vector3(
                            wishedPosition.x,
                            rectContainerTransform.position.y + maskRectTransformMinPointPosition.y -
                            firstRectTransformMinPointPosition.y +
                            (float) Math.Tanh(simulatedFirstRectTransformMinPointPosition.y -
                                              maskRectTransformMinPointPosition.y),
                            wishedPosition.z);

                    return new Vector3(wishedPosition.x,
                        rectContainerTransform.position.y + maskRectTransformMinPointPosition.y -
                        firstRectTransformMinPointPosition.y,
                        wishedPosition.z);
                }

                // Same resting case as in ReturnWithElasticity, checked against the current
                // position rather than the simulated one.
                if (Math.Abs(firstRectTransformMinPointPosition.y - maskRectTransformMinPointPosition.y) < EPSILON &&
                    last != null && last.IsLast)
                {
                    return null;
                }
            }

            if (last != null && last.IsLast)
            {
                var lastRectTransformMaxPointPosition =
                    last.RectTransform.TransformPoint(last.RectTransform.rect.max);
                var simulatedLastRectTransformMaxPointPosition =
                    lastRectTransformMaxPointPosition + wishedPosition - rectContainerTransform.position;
                var maskRectTransformMaxPointPosition =
                    rectMaskTransform.TransformPoint(rectMaskTransform.rect.max);

                // Mirror of the first-item case for a gap that would open above the last item's
                // top.
                if (simulatedLastRectTransformMaxPointPosition.y < maskRectTransformMaxPointPosition.y)
                {
                    if (Input.GetMouseButton(0))
                        return new Vector3(wishedPosition.x,
                            rectContainerTransform.position.y + maskRectTransformMaxPointPosition.y -
                            lastRectTransformMaxPointPosition.y +
                            (float) Math.Tanh(simulatedLastRectTransformMaxPointPosition.y -
                                              maskRectTransformMaxPointPosition.y),
                            wishedPosition.z);

                    return new Vector3(wishedPosition.x,
                        rectContainerTransform.position.y + maskRectTransformMaxPointPosition.y -
                        lastRectTransformMaxPointPosition.y,
                        wishedPosition.z);
                }
            }

            // No edge would be crossed, so the wished position is used unchanged.
            return wishedPosition;
        }
    }
}
