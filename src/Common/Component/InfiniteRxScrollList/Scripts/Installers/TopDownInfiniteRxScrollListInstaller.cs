/*
 * Registers in the Zenject container the streams and controllers of the top-down scroll list, with
 * T1 as the indexed, copyable data type and T2 as the popable element type. The first six go
 * through BindStream. The rest are single instances created eagerly when the container is built,
 * so their subscriptions exist without being requested. Among the shown position streams,
 * ContainerPositionStream merges dragging with the inertia stream, the horizontal lock reads
 * ContainerPositionStream, and the clamp reads the horizontal lock.
 */
using Common.Component.InfiniteRxScrollList.Scripts.Controllers;
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using Common.Component.InfiniteRxScrollList.Scripts.Streams;
using Common.Zenject;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Installers
{
    public class TopDownInfiniteRxScrollListInstaller<T1, T2> : Installer<TopDownInfiniteRxScrollListInstaller<T1, T2>>
        where T1 : IIndexed, ICopyable<T1>
        where T2 : IPopable
    {
        public override void InstallBindings()
        {
            Container.BindStream<ContainerPositionWithInertiaStream<T2>>();
            Container.BindStream<ContainerPositionStream>();
            Container.BindStream<DoNotAllowHorizontalScrollContainerPositionStream>();
            Container.BindStream<ClampContainerPositionMovementWithMinElementSizeStream>();
            Container.BindStream<LimitContainerBetweenFirstAndLastItemVerticallyWithElasticityTopDownStream<T2>>();
            Container.BindStream<ScrollToElementPositionStream<T1>>();

            Container.BindInterfacesAndSelfTo<ContainerPositionController<T1>>().AsSingle().NonLazy();
            // BindInterfacesTo with AsSingle gives one shared instance for all of a type's
            // interfaces, so a setter call such as NotifyFirstDepopped reaches subscribers of the
            // matching stream interface; the concrete types themselves cannot be injected.
            Container.BindInterfacesTo<WantToDepopBottomStream>().AsSingle().NonLazy();
            Container.BindInterfacesTo<WantToDepopTopStream>().AsSingle().NonLazy();
            Container.BindInterfacesTo<WantToPopBottomStream>().AsSingle().NonLazy();
            Container.BindInterfacesTo<WantToPopTopStream>().AsSingle().NonLazy();
            Container.BindInterfacesTo<PoppedLastStream<T2>>().AsSingle().NonLazy();
            Container.BindInterfacesTo<PoppedFirstStream<T2>>().AsSingle().NonLazy();
            Container.BindInterfacesTo<DepoppedFirstStream<T2>>().AsSingle().NonLazy();
            Container.BindInterfacesTo<DepoppedLastStream<T2>>().AsSingle().NonLazy();
            Container.BindInterfacesTo<WantToRefreshGraphicalItemStream<T2>>().AsSingle().NonLazy();
            Container.BindInterfacesTo<IndexTranslationStream>().AsSingle().NonLazy();
            Container.BindInterfacesTo<ResetListStream>().AsSingle().NonLazy();
            Container.BindInterfacesTo<FirstElementIsAtLimitTopDownStream<T2>>().AsSingle().NonLazy();
            Container.BindInterfacesTo<ContainerPositionCorrectionStream>().AsSingle().NonLazy();
            Container.BindInterfacesTo<ElementsPopulatedAndRefilledStream>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<TopDownPopController<T1, T2>>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<InfiniteListEnabledController>().AsSingle().NonLazy();
        }
    }
}
