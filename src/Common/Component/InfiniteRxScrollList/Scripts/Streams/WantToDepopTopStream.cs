/*
 * Emits a Unit on each frame in which the active top depop detector lies above the mask's top
 * edge. It keeps firing while the condition holds, and an inactive detector produces nothing.
 */
using System;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class WantToDepopTopStream : IWantToDepopTopStream
    {
        private IObservable<Unit> stream;

        [Inject(Id = "InfiniteRxScrollList/DepopDetectors/MaxY")]
        private RectTransform maxYRectTransform;
        [Inject(Id = "InfiniteRxScrollList/Mask")]
        private RectTransform maskTransform;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
                stream = Observable.EveryUpdate()
                    .Where(_ => 
                        maxYRectTransform.gameObject.activeInHierarchy &&
                        (maskTransform.rect.max.y < maskTransform.InverseTransformPoint(maxYRectTransform.position).y))
                    .AsUnitObservable();

            return stream.Subscribe(observer);
        }
    }
}
