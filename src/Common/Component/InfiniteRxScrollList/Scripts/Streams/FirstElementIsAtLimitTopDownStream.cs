/*
 * Reports whether the first element has reached the top of the mask. Each popped first element
 * starts a per-frame check that emits true while the element is flagged IsFirst and its top edge
 * is at or below the mask's top; a depop of the first element emits false and ends that check.
 * Switch drops the check of an earlier popped element, and the outer DistinctUntilChanged stops
 * repeated values.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class FirstElementIsAtLimitTopDownStream<T> : IFirstElementIsAtLimitStream
        where T : IPopable
    {
        private IObservable<bool> stream;

        [Inject] private IPoppedFirstStream<T> poppedFirstStream;
        [Inject] private IDepoppedFirstStream<T> depoppedFirstStream;
        [Inject(Id = "InfiniteRxScrollList/Mask")] private RectTransform rectMaskTransform;

        public IDisposable Subscribe(IObserver<bool> observer)
        {
            if (stream == null)
            {
                stream = 
                    depoppedFirstStream.Select(_ => false)
                        .Merge(
                            poppedFirstStream.Select(first => Observable.EveryUpdate()
                                    .Select(_ => IsFirstAtLimit(first))
                                    .DistinctUntilChanged()
                                    .TakeUntil(depoppedFirstStream)
                            ).Switch()
                        )
                        .DistinctUntilChanged()
                ;
            }

            return stream.Subscribe(observer);
        }
        private bool IsFirstAtLimit(T popable)
        {
            var topLeft = popable.RectTransform.TransformPoint(popable.RectTransform.rect.max);
            var rectMaskTopLeft = rectMaskTransform.TransformPoint(rectMaskTransform.rect.max);

            // The 0.001 margin counts a top just above the mask as at the limit: with a mask top
            // at 5, a top at 5.0005 gives true and one at 5.002 gives false.
            return popable.IsFirst && topLeft.y - rectMaskTopLeft.y - 0.001f <= 0;
        }
    }
}
