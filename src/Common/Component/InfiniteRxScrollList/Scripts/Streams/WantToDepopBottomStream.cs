/*
 * Emits a Unit on every frame in which the active bottom depop detector lies below the mask's
 * bottom edge. It fires repeatedly while this holds, not once per crossing.
 */
using System;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class WantToDepopBottomStream : IWantToDepopBottomStream
    {
        private IObservable<Unit> stream;

        [Inject(Id = "InfiniteRxScrollList/DepopDetectors/MinY")]
        private RectTransform minYRectTransform;
        [Inject(Id = "InfiniteRxScrollList/Mask")]
        private RectTransform maskTransform;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
                stream = Observable.EveryUpdate()
                    .Where(_ => minYRectTransform.gameObject.activeInHierarchy &&
                        (maskTransform.rect.min.y > maskTransform.InverseTransformPoint(minYRectTransform.position).y))
                    .AsUnitObservable();

            return stream.Subscribe(observer);
        }
    }
}
