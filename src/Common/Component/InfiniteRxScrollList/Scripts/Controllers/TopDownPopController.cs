/*
 * Keeps a vertical column of pooled list elements, ordered top to bottom, which is rebuilt from a
 * start index on each refresh and grows or shrinks one element at a time at either end. The
 * refresh infos act as a template: each new element gets a copy carrying its own index, is spawned
 * from the memory pool and is placed against its neighbour. minIndex, maxIndex and
 * activatedPopables track the live range. After each change, four marker transforms are moved
 * relative to the top or bottom element. Pop and depop requests come from injected streams and
 * take effect one frame after a refresh.
 */
using System;
using System.Collections.Generic;
using Common.Component.InfiniteRxScrollList.Scripts.Entities;
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using Common.Component.InfiniteRxScrollList.Scripts.Streams;
using ModestTree;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Component.InfiniteRxScrollList.Scripts.Controllers
{
    /// <summary>
    /// T1 is the refresh infos, copied as the template for each element; T2 is the pooled element,
    /// which carries an index, a RectTransform and first/last flags.
    /// </summary>
    public class TopDownPopController<T1, T2> : IInitializable, IDisposable 
        where T1 : IIndexed, ICopyable<T1> 
        where T2 : IPopable
    {
        [Inject] private IWantToDepopBottomStream wantToDepopBottomStream;

        [Inject] private IWantToDepopTopStream wantToDepopTopStream;

        [Inject] private IWantToPopBottomStream wantToPopBottomStream;

        [Inject] private IWantToPopTopStream wantToPopTopStream;

        [Inject] private IMemoryPool<T1, T2> poppableMemoryPool;

        [Inject] private IRefreshFromIndexStream<T1> refreshFromIndexStream;

        [Inject] private IIndexTranslationStream indexTranslationStream;

        [Inject] private IPoppedFirstSetter<T2> poppedFirstSetter;

        [Inject] private IPoppedLastSetter<T2> poppedLastSetter;

        [Inject] private IDepoppedFirstSetter<T2> depoppedFirstSetter;

        [Inject] private IDepoppedLastSetter<T2> depoppedLastSetter;

        [Inject] private IContainerPositionCorrectionSetter containerPositionCorrectionSetter;

        [Inject] private IElementsPopulatedAndRefilledSetter elementsPopulatedAndRefilledSetter;

        /// <summary>
        /// Marker transforms whose y positions SetTopBounds and SetBottomBounds set from the top
        /// and bottom elements.
        /// </summary>
        [Inject(Id = "InfiniteRxScrollList/DepopDetectors/MinY")]
        private RectTransform minDepopYRectTransform;

        [Inject(Id = "InfiniteRxScrollList/DepopDetectors/MaxY")]
        private RectTransform maxDepopYRectTransform;

        [Inject(Id = "InfiniteRxScrollList/PopDetectors/MinY")]
        private RectTransform minPopYRectTransform;

        [Inject(Id = "InfiniteRxScrollList/PopDetectors/MaxY")]
        private RectTransform maxPopYRectTransform;

        [Inject(Id = "InfiniteRxScrollList/Container")]
        private RectTransform containerTransform;

        private int initialStartIndex;
        /// <summary>
        /// Indexes of the top and bottom active elements. Popping moves them outward and depopping
        /// moves them inward.
        /// </summary>
        private int minIndex;
        private int maxIndex;

        private Vector3 initialMinYPopLocalPosition;
        private Vector3 initialMaxYPopLocalPosition;
        private Vector3 initialMinYDepopLocalPosition;
        private Vector3 initialMaxYDepopLocalPosition;

        private readonly CompositeDisposable disposable = new CompositeDisposable();
        /// <summary>
        /// Active elements ordered top to bottom: entry 0 matches minIndex and the last entry
        /// matches maxIndex.
        /// </summary>
        private readonly List<T2> activatedPopables = new List<T2>();

        public void Initialize()
        {
            Debug.Log(containerTransform.name);
            
            // The layout is captured once so that every refresh can restore the container before
            // repopulating.
            var initialAnchoredPosition = containerTransform.anchoredPosition;
            var initialPosition = containerTransform.localPosition;
            var initialPivot = containerTransform.pivot;
            var initialAnchorMax = containerTransform.anchorMax;
            var initialAnchorMin = containerTransform.anchorMin;
            var initialOffsetMax = containerTransform.offsetMax;
            var initialOffsetMin = containerTransform.offsetMin;
            
            // Each refresh builds a new inner sequence, and the outer Switch disposes the previous
            // one, so actions bound to the old infos stop when new infos arrive.
            refreshFromIndexStream.Select(infos =>
                {
                    // Three parts are merged. The first is an immediate action that resets the
                    // container and repopulates. The second is Never, which keeps the merged
                    // sequence from completing. The third is the pop/depop requests, subscribed
                    // only one frame later through DelayFrame(1) and Switch.
                    return Observable.Merge(
                        Observable.Return(new Action(() =>
                        {
                            // This must be set before PopulateAndInitialize, which reads it to
                            // number the first element.
                            initialStartIndex = infos.InitialStartIndex;

                            // Element positions are computed from the container's position, so
                            // each refresh restores the captured layout first.
                            containerTransform.pivot = initialPivot;
                            containerTransform.anchoredPosition = initialAnchoredPosition;
                            containerTransform.localPosition = initialPosition;
                            containerTransform.anchorMax = initialAnchorMax;
                            containerTransform.anchorMin = initialAnchorMin;
                            containerTransform.offsetMax = initialOffsetMax;
                            containerTransform.offsetMin = initialOffsetMin;

                            PopulateAndInitialize(infos);
                        })), Observable.Never<Action>(), Observable.Return(Observable.Merge(
                                wantToDepopBottomStream
                                    .Select(_ => new Action(()=>
                                    {
                                        DepopBottom(infos);
                                    })),
                                wantToPopBottomStream
                                    .Select(_ => new Action(()=>
                                    {
                                        PopBottom(infos);
                                    })),
                                wantToDepopTopStream
                                    .Select(_ => new Action(()=>
                                    {
                                        DepopTop(infos);
                                    })),
                                wantToPopTopStream
                                    .Select(_ => new Action(()=>
                                    {
                                        PopTop(infos);
                                    }))
                            )).First().DelayFrame(1)
                            .Switch()
                    );
                })
                .Switch()
                .Do(action =>
                {
                    // Every action, whether a reset or a pop/depop, runs in emission order through
                    // this single Do, using the infos of the refresh that created it.
                    action.Invoke();
                })
                .Subscribe()
                .AddTo(disposable);
        }

        /// <summary>
        /// With no active elements there is no neighbour to place against, so nothing happens.
        /// </summary>
        private void PopTop(T1 infos)
        {
            if (activatedPopables.IsEmpty())
            {
                return;
            }

            var topPopable = activatedPopables[0];
               
            var element = infos.Copy();
            // Pre-decrement: with minIndex 10 the new element gets index 9 and minIndex becomes 9.
            element.Index = --minIndex;
            var poppable = poppableMemoryPool.Spawn(element);
            poppable.Index = element.Index;
               
            // Keeps the element's x and z. y is the old top's y raised by the old top's rect
            // height in world space, so an old top at y 100 with world height 50 puts the new
            // element at 150.
            poppable.RectTransform.position = new Vector3(poppable.RectTransform.position.x
                , topPopable.RectTransform.position.y + topPopable.RectTransform
                                          .TransformVector(
                                              new Vector2(0,
                                                  topPopable.RectTransform.rect.height)).y
                , poppable.RectTransform.position.z);
               
            NotifyPop(poppable);
            
            // After insertion the new element is entry 0, which SetTopBounds reads.
            activatedPopables.Insert(0,poppable);
            
            //Top
            SetTopBounds(infos.MinElementSize);
        }

        /// <summary>
        /// Mirrors PopTop at the bottom. The index is the one after maxIndex, the element is
        /// appended, and y is lowered from the last element by the new element's own world-space
        /// height.
        /// </summary>
        private void PopBottom(T1 infos)
        {
            if (activatedPopables.IsEmpty())
            {
                return;
            }

            var lastPopable = activatedPopables[activatedPopables.Count - 1];

            var element = infos.Copy();
            element.Index = ++maxIndex;
            var poppable = poppableMemoryPool.Spawn(element);
            poppable.Index = element.Index;

            poppable.RectTransform.position = new Vector3(poppable.RectTransform.position.x
                , lastPopable.RectTransform.position.y - poppable.RectTransform
                                              .TransformVector(
                                                  new Vector2(0,
                                                      poppable.RectTransform.rect.height)).y
                , poppable.RectTransform.position.z);

            NotifyPop(poppable);

            activatedPopables.Add(poppable);
            SetBottomBounds(infos.MinElementSize);
        }

        /// <summary>
        /// One element can be both first and last; then both setters are notified.
        /// </summary>
        private void NotifyDepop(T2 popable)
        {
            if (popable.IsFirst)
            {
                depoppedFirstSetter.NotifyFirstDepopped(popable);
            }

            if (popable.IsLast)
            {
                depoppedLastSetter.NotifyLastDepopped(popable);
            }
        }

        /// <summary>
        /// Same checks as NotifyDepop. Every caller invokes this before adding the element to
        /// activatedPopables.
        /// </summary>
        private void NotifyPop(T2 popable)
        {
            if (popable.IsFirst)
            {
                poppedFirstSetter.NotifyFirstPopped(popable);
            }

            if (popable.IsLast)
            {
                poppedLastSetter.NotifyLastPopped(popable);
            }
        }

        /// <summary>
        /// The element leaves the list first, then listeners are notified, then it goes back to the
        /// pool. minIndex goes from 9 to 10, for example, so it again names the new top. An empty
        /// list is a no-op.
        /// </summary>
        private void DepopTop(T1 infos)
        {
            if (activatedPopables.IsEmpty()) return;

            var top = activatedPopables[0];

            activatedPopables.RemoveAt(0);
            
            NotifyDepop(top);
            
            poppableMemoryPool.Despawn(top);

            minIndex++;
            
            SetTopBounds(infos.MinElementSize);
        }

        /// <summary>
        /// Mirrors DepopTop at the bottom: maxIndex goes down by one and the bottom markers follow
        /// the new last element.
        /// </summary>
        private void DepopBottom(T1 infos)
        {
            if (activatedPopables.IsEmpty()) return;

            var bottom = activatedPopables[activatedPopables.Count - 1];

            activatedPopables.RemoveAt(activatedPopables.Count - 1);
            
            NotifyDepop(bottom);
            
            poppableMemoryPool.Despawn(bottom);

            maxIndex--;
                
            SetBottomBounds(infos.MinElementSize);
        }

        private void PopulateAndInitialize(T1 infos)
        {
            // Count is read once. Each DepopBottom removes the last entry, so the loop runs
            // exactly that many times and each element is notified and despawned.
            for (var i = activatedPopables.Count - 1; i >= 0; i--)
            {
                DepopBottom(infos);
            }
            
            activatedPopables.Clear();
            
            // The count is a float and the loop compares i against it, so it is rounded up. A
            // 500-unit container with MinElementSize 120 gives about 6.17, which creates 7
            // elements. MinElementSize must be greater than zero, because zero makes the count
            // infinite.
            var numberOfPopableNeeded =
                (containerTransform.rect.height / infos.MinElementSize) /*Number of popable needed not considering height*/
                    + 2 /*To make sure, there is always enough popable*/;

            var offset = new Vector3(0f,0f,0f);

            minIndex = initialStartIndex;
            // Starting one below means the first ++maxIndex yields initialStartIndex. Start 10
            // with 7 elements gives indexes 10 to 16, minIndex 10 and maxIndex 16.
            maxIndex = initialStartIndex - 1;

            for (var i = 0; i < numberOfPopableNeeded; i++)
            {
                var element = infos.Copy();
                element.Index = ++maxIndex;
                var poppable = poppableMemoryPool.Spawn(element);
                poppable.Index = element.Index;

                // The first element sits at the container's y. offset then drops by each element's
                // world-space height so the next element goes directly below it.
                poppable.RectTransform.position = new Vector3(poppable.RectTransform.position.x, (containerTransform.position + offset).y, poppable.RectTransform.position.z);

                offset -= poppable.RectTransform.TransformVector(
                    new Vector2(0, poppable.RectTransform.rect.height));

                NotifyPop(poppable);

                activatedPopables.Add(poppable);
            }
            
            // Both marker pairs are placed once the whole column exists, and only then are
            // listeners told that the list is filled.
            SetBottomBounds(infos.MinElementSize);
            SetTopBounds(infos.MinElementSize);
            
            elementsPopulatedAndRefilledSetter.SetPopulatedAndRefilled();
        }

        /// <summary>
        /// Places the top markers from the topmost element's y, with TransformVector turning local
        /// distances into world space. At scale 1, a top at y 150 with height 50 and minSize 20
        /// puts the pop marker at 180 and the depop marker at 130. An empty list leaves the markers
        /// where they are.
        /// </summary>
        private void SetTopBounds(float minSize)
        {
            if (activatedPopables.IsEmpty()) return;

            var top = activatedPopables[0];

            maxPopYRectTransform.position = new Vector3(maxPopYRectTransform.position.x,
                                                top.RectTransform.position.y, maxPopYRectTransform.position.z)
                                            + top.RectTransform.TransformVector(
                                                new Vector2(0, top.RectTransform.rect.height - minSize));

            maxDepopYRectTransform.position = new Vector3(maxDepopYRectTransform.position.x,
                                                   top.RectTransform.position.y, maxDepopYRectTransform.position.z)
                                              + top.RectTransform.TransformVector(new Vector2(0, -minSize));
        }

        /// <summary>
        /// At the bottom, the depop marker goes to y + height + minSize and the pop marker to y +
        /// minSize. A bottom element at y 0 with height 50 and minSize 20 gives 70 and 20.
        /// </summary>
        private void SetBottomBounds(float minSize)
        {
            if (activatedPopables.IsEmpty()) return;

            var bottom = activatedPopables[activatedPopables.Count - 1];

            minDepopYRectTransform.position = new Vector3(minDepopYRectTransform.position.x,
                                                 bottom.RectTransform.position.y, minDepopYRectTransform.position.z)
                                             + bottom.RectTransform.TransformVector(
                                                 new Vector2(0, bottom.RectTransform.rect.height + minSize));

            minPopYRectTransform.position = new Vector3(minPopYRectTransform.position.x,
                                                bottom.RectTransform.position.y, minPopYRectTransform.position.z)
                                            + bottom.RectTransform.TransformVector(new Vector2(0, minSize));
        }

        /// <summary>
        /// Ends the refresh subscription, and with it any pop/depop listening still active.
        /// </summary>
        public void Dispose()
        {
            if(disposable != null) disposable.Dispose();
        }
    }
}
