/*
 * Registers the AdinCube reactive layer in a Zenject container: event stream wrappers for banners,
 * interstitials and rewarded ads, followed by the controllers that consume them. Each stream class
 * is bound as a single shared instance under all of its interfaces, so every consumer of an event
 * contract shares one wrapper. Controllers are also bound under their own concrete type and
 * created eagerly. The generic TSourceInfo must be supplied by the installing context and is
 * passed on to the rewarded types that carry per-show information.
 */
using PluginsAdditions.AdinCubeAdditions.Rx.Controllers;
using PluginsAdditions.AdinCubeAdditions.Rx.Controllers.Debug;
using PluginsAdditions.AdinCubeAdditions.Rx.Streams.Banner;
using PluginsAdditions.AdinCubeAdditions.Rx.Streams.Interstitial;
using PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Installers
{
    /// <summary>
    /// TSourceInfo flows into the rewarded streams and rewarded controllers so that all of them
    /// agree on the same per-show info type.
    /// </summary>
    public class AdinCubeRxInstaller<TSourceInfo> : Installer<AdinCubeRxInstaller<TSourceInfo>>
    {
        /// <summary>
        /// Streams and controllers are installed together, so every stream interface a controller
        /// injects, such as the cached and fetched streams used by the readiness controllers, has a
        /// binding in the same container.
        /// </summary>
        public override void InstallBindings()
        {
            InstallBannerStreams();
            InstallInterstitialStreams();
            InstallRewardedStreams();
            InstallControllers();
        }

        private void InstallBannerStreams()
        {
            // BindInterfacesTo exposes the stream only through its interfaces, so consumers cannot
            // ask for the concrete stream class.
            Container.BindInterfacesTo<AdinCubeBannerClickedStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeBannerErrorStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeBannerLoadedStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeBannerShownStream>().AsSingle();
        }

        private void InstallInterstitialStreams()
        {
            Container.BindInterfacesTo<AdinCubeInterstitialCachedStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeInterstitialClickedStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeInterstitialErrorStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeInterstitialHiddenStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeInterstitialShownStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeInterstitialResultStream>().AsSingle();
        }

        private void InstallRewardedStreams()
        {
            Container.BindInterfacesTo<AdinCubeRewardedClickedStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeRewardedCompletedStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeRewardedErrorStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeRewardedFetchedStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeRewardedFetchErrorStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeRewardedHiddenStream>().AsSingle();
            Container.BindInterfacesTo<AdinCubeRewardedShownStream>().AsSingle();
            // Only these two rewarded streams depend on TSourceInfo; the others emit the same data
            // whatever the info type.
            Container.BindInterfacesTo<AdinCubeRewardedShownWithInfoStream<TSourceInfo>>().AsSingle();
            Container.BindInterfacesTo<AdinCubeRewardedResultStream<TSourceInfo>>().AsSingle();
        }

        /// <summary>
        /// Controllers are bound to self and interfaces, so they can be injected either by class or
        /// by any contract they implement, for example IIsInterstitialReadyStream.
        /// </summary>
        private void InstallControllers()
        {
            // NonLazy makes the container build the controller during startup instead of waiting
            // until something first requests it.
            Container
                .BindInterfacesAndSelfTo<AdInCubeInitialisationController>()
                .AsSingle()
                .NonLazy();
            Container
                .BindInterfacesAndSelfTo<AdInCubeBannerController>()
                .AsSingle()
                .NonLazy();
            Container
                .BindInterfacesAndSelfTo<AdInCubeInterstitialController>()
                .AsSingle()
                .NonLazy();
            Container
                .BindInterfacesAndSelfTo<IsInterstitialReadyController>()
                .AsSingle()
                .NonLazy();
            Container
                .BindInterfacesAndSelfTo<AdInCubeRewardedController<TSourceInfo>>()
                .AsSingle()
                .NonLazy();
            Container
                .BindInterfacesAndSelfTo<IsRewardedVideoReadyController<TSourceInfo>>()
                .AsSingle()
                .NonLazy();
        }

        private void InstallDebugControllers()
        {
            Container
                .BindInterfacesAndSelfTo<BannerDebugController>()
                .AsSingle()
                .NonLazy();
            Container
                .BindInterfacesAndSelfTo<InterstitialDebugController>()
                .AsSingle()
                .NonLazy();
            Container
               .BindInterfacesAndSelfTo<RewardedDebugController>()
               .AsSingle()
               .NonLazy();
        }
    }
}
