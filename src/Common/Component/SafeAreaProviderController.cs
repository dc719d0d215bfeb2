using Common.Zenject;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Banner;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component
{
    public class SafeAreaProviderController : AbstractController, ISafeAreaProvider
    {
        [Inject]
        private IAdinCubeBannerShownStream adinCubeBannerShownStream;

        public float Ratio => Screen.safeArea.size.y / Screen.height;

        public Rect SafeArea
        {
            get
            {
                return new Rect(Screen.safeArea.x, Screen.safeArea.y + adInCubeBannerHeight,
                Screen.safeArea.width, Screen.safeArea.height - adInCubeBannerHeight);
            }
        } 

        private int adInCubeBannerHeight = 0;

        public int BannerHeight => adInCubeBannerHeight;

        protected override void InitializeController()
        {
            adinCubeBannerShownStream.DistinctUntilChanged().ObserveOnMainThread().Do(_ =>
            {
                #if UNITY_EDITOR
                adInCubeBannerHeight = (int)(AdinCube.Banner.GetHeight() * 0.2f);
                #else
                adInCubeBannerHeight = AdinCube.Banner.GetHeight() + 10;
                #endif
            }).Subscribe().AddTo(this.Disposable);
        }
    }
}
