/*
 * Emits a Unit every frame while the active bottom pop detector lies inside the mask's rectangle.
 * It repeats for as long as the detector stays visible.
 */
using System;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class WantToPopBottomStream : IWantToPopBottomStream
    {
        private IObservable<Unit> stream;

        [Inject(Id = "InfiniteRxScrollList/PopDetectors/MinY")]
        private RectTransform minYRectTransform;
        [Inject(Id = "InfiniteRxScrollList/Mask")]
        private RectTransform maskTransform;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
                stream = Observable.EveryUpdate()
                    .Where(_ =>
                        minYRectTransform.gameObject.activeInHierarchy &&
                        maskTransform.rect.Contains(maskTransform.InverseTransformPoint(minYRectTransform.position)))
                    .AsUnitObservable();

            return stream.Subscribe(observer);
        }
    }
}
