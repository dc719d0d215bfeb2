/*
 * Shows or hides the list container by activating or deactivating its GameObject for each value of
 * the enabled stream. The subscription is tied to the base controller's Disposable.
 */
using Common.Component.InfiniteRxScrollList.Scripts.Streams;
using Common.Zenject;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Controllers
{
    public class InfiniteListEnabledController : AbstractController
    {
        [Inject] private IInfiniteListEnabledStream infiniteListEnabledStream;

        [Inject(Id = "InfiniteRxScrollList/Container")]
        private RectTransform container;
        
        protected override void InitializeController()
        {
            infiniteListEnabledStream
                .Do(enabled =>
                {
                    EnableList(enabled);
                })
                .Subscribe()
                .AddTo(Disposable);
        }

        private void EnableList(bool enabled)
        {
            // Deactivating the GameObject also hides every child of the container.
            container.gameObject.SetActive(enabled);
        }
    }
}
