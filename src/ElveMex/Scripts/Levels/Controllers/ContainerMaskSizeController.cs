/*
 * A controller that is injected with the infinite scroll list's mask RectTransform, by id, and
 * with the banner-shown stream from the ad plugin additions.
 */
using Common.Reactive;
using Common.Zenject;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Levels.Controllers
{
    public class ContainerMaskSizeController : AbstractController
    {
        [Inject(Id = "InfiniteRxScrollList/Mask")]
        private RectTransform rectTransform;
        
        [Inject]
        private IAdinCubeBannerShownStream bannerShownStream;

        protected override void InitializeController()
        {
        }
        
    }
}
