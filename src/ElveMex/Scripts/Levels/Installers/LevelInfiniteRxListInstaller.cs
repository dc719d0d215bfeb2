/*
 * Sets up the level menu's infinite scroll list. It binds the menu camera, the layout and
 * appearance animation curves, and the timing values under string ids so the generic list code and
 * the item controllers can inject them. It also binds a reactive memory pool that builds each list
 * item from the prefab in its own sub-container. When an item is created, the pool resolves its
 * parent RectTransform by the "InfiniteRxScrollList/Container" id, so that id must be resolvable
 * from the item's context container. Finally it installs the top-down list for this item type and
 * binds the menu's streams and controllers.
 */
using System;
using Common.Component.InfiniteRxScrollList.Scripts.Installers;
using Common.Zenject;
using Common.Zenject.Pools.ReactiveMemoryPool.Extensions;
using ElveMex.Scripts.Levels.Controllers;
using ElveMex.Scripts.Levels.Entities;
using ElveMex.Scripts.Levels.Streams;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace ElveMex.Scripts.Levels.Installers
{
    public class LevelInfiniteRxListInstaller : MonoInstaller<LevelInfiniteRxListInstaller>
    {
        [SerializeField]
        private GameObject itemPrefab = default!;
        /// <summary>
        /// The camera arrives under the menu's own id and is bound again on the next line under the
        /// list's id, so the generic list never needs to know the menu id.
        /// </summary>
        [Inject(Id = "LevelMenuCamera")]
        private Camera levelGridsCamera = default!;
        [SerializeField]
        private AnimationCurve horizontalLayoutScaleCurve = default!, horizontalLayoutScaleAlphaCurve = default!;
        [SerializeField]
        private AnimationCurve levelGridDelayedApparitionCurve = default!, levelGridDelayedApparitionAlphaCurve = default!;
        [SerializeField]
        private float delayedApparitionAnimationSpeed, delayedApparitionAnimationTimerReset, delayedApparitionAnimationDelay;

        public override void InstallBindings()
        {
            Container.Bind<Camera>().WithId("InfiniteRxScrollList/Camera").FromInstance(levelGridsCamera);

            // Port down animation curves
            Container.Bind<AnimationCurve>().WithId("HorizontalLayoutScaleCurve").FromInstance(horizontalLayoutScaleCurve);
            Container.Bind<AnimationCurve>().WithId("HorizontalLayoutScaleAlphaCurve").FromInstance(horizontalLayoutScaleAlphaCurve);
            Container.Bind<AnimationCurve>().WithId("LevelGridDelayedApparitionCurve").FromInstance(levelGridDelayedApparitionCurve);
            Container.Bind<AnimationCurve>().WithId("LevelGridDelayedApparitionAlphaCurve").FromInstance(levelGridDelayedApparitionAlphaCurve);
            // These floats are bound by value at install time, so edits to the serialized fields
            // made after InstallBindings do not reach anything that has already injected them.
            Container.Bind<float>().WithId("DelayedApparitionAnimationSpeed").FromInstance(delayedApparitionAnimationSpeed);
            Container.Bind<float>().WithId("DelayedApparitionAnimationTimerReset").FromInstance(delayedApparitionAnimationTimerReset);
            Container.Bind<float>().WithId("DelayedApparitionAnimationDelay").FromInstance(delayedApparitionAnimationDelay);
            
            // Bind prefab to be spawned
            Container
                .BindReactiveMemoryPoolFromPrefab<IndexGameConfigurationAndUserData, CategoryItemExposer>()
                .FromSubContainerResolve()
                .ByNewContextPrefab(itemPrefab)
                .UnderTransform(context => context.Container.ResolveId<RectTransform>("InfiniteRxScrollList/Container"))
                .NonLazy();
            
            // Install simple list.
            TopDownInfiniteRxScrollListInstaller<IndexGameConfigurationAndUserData, CategoryItemExposer>.Install(Container);
            
            // Bind streams.
            Container.BindStream<MinElementSizeStream>();
            // MinElementSizeStream reads its sizes from this refresh stream and simply passes on
            // each refresh's MinElementSize.
            Container.BindStream<RefreshFromIndexStream>();
            
            // Bind controllers.
            Container.BindController<ItemController>();
            Container.BindController<ResetListPositionController>();
            Container.BindController<ContainerMaskSizeController>();
            // Zenject resolves only after all bindings are registered, so streams listed after the
            // controllers can still be injected into them.
            Container.BindStream<SelectedLevelFromMenuStream>();
            // This stream listens to the pool's reinitialize and despawn streams, which come from
            // the pool binding above.
            Container.BindStream<ClickedLevelFromMenuStream>();
            // It emits true only in the LevelMenuReady and LevelMenuEnter states, and it drops
            // repeated equal values.
            Container.BindStream<InfiniteListEnabledStream>();
            Container.BindStream<WantToExitLevelMenuStream>();
        }
    }
}
