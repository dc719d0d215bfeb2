/*
 * Moves the list container vertically to each position from the scroll-to-element stream. That
 * subscription restarts on every refresh of the list. Initialize wires the pipeline and Dispose
 * ends it.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Controllers
{
    public class ContainerPositionController<T> : IInitializable, IDisposable
    {
        [Inject(Id = "InfiniteRxScrollList/Container")]
        private RectTransform containerTransform;

        [Inject] private IScrollToElementPositionStream containerPositionStream;
        
        [Inject] private IRefreshFromIndexStream<T> refreshFromIndexStream;

        private readonly CompositeDisposable disposable = new CompositeDisposable();
       
        public void Initialize()
        {
            // Each refresh switches to a new subscription of the position stream and drops the
            // previous one, so no position is applied before the first refresh.
            refreshFromIndexStream.Select(_=>containerPositionStream).Switch()
                .Do(position =>
                {
                    var containerPosition = containerTransform.position;
                    // Only the world-space y comes from the emitted position; x and z stay where
                    // the container already is.
                    containerTransform.position = new Vector3(containerPosition.x, position.y, containerPosition.z);
                })
                .Subscribe()
                .AddTo(disposable);
        }
        
        public void Dispose()
        {
            if(disposable != null) disposable.Dispose();
        }
    }
}
