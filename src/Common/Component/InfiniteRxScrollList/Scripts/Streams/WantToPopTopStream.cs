/*
 * Emits a Unit every frame while the active top pop detector lies inside the mask's rectangle. It
 * does not fire once per entry.
 */
using System;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Streams
{
    public class WantToPopTopStream : IWantToPopTopStream
    {
        private IObservable<Unit> stream;

        [Inject(Id = "InfiniteRxScrollList/PopDetectors/MaxY")]
        private RectTransform maxYRectTransform;
        [Inject(Id = "InfiniteRxScrollList/Mask")]
        private RectTransform maskTransform;

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            if (stream == null)
                stream = Observable.EveryUpdate()
                    .Where(_ =>
                        maxYRectTransform.gameObject.activeInHierarchy &&
                        maskTransform.rect.Contains(maskTransform.InverseTransformPoint(maxYRectTransform.position)))
                    .AsUnitObservable();

            return stream.Subscribe(observer);
        }
    }
}
