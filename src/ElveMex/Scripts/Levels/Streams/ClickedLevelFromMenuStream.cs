/*
 * Turns taps on level buttons inside the pooled menu items into start-game requests. Each time the
 * pool reinitializes an item with an index, the code looks up the level-or-category entry at that
 * index. For each level the user has a save for, or is currently on, it watches that level's
 * button for a press followed by a release. A release close enough vertically to the press emits
 * the level together with its optional save. Everything tied to one item stops when that pooled
 * item is despawned, so a recycled item cannot fire for the data it held before.
 */
using System.Linq;
using Common.Collections;
using Common.Reactive;
using Common.Zenject.Pools.ReactiveMemoryPool.Contracts;
using Configuration.Models;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Levels.Entities;
using JetBrains.Annotations;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Levels.Streams
{
    public class ClickedLevelFromMenuStream : AbstractReplayLastStream<Transitions.Models.StartGameData<LevelConfigData, float>>, IClickedLevelFromMenuStream<LevelConfigData, float>
    {
        /// <summary>
        /// Only vertical travel is checked. A press at y=200 with a release at y=208 (8 &lt; 10)
        /// counts as a tap, while a release at y=215 (15) is treated as a scroll drag and ignored.
        /// </summary>
        private const float MinimumDeltaForDragging = 10f;
        
        [Inject]
        private IReactiveMemoryPoolItemSpawnedStream<CategoryItemExposer> reactiveMemoryPoolItemSpawnedStream = default!;
        [Inject]
        private IReactiveMemoryPoolItemDespawnedStream<CategoryItemExposer> reactiveMemoryPoolItemDespawnedStream = default!;
        [Inject]
        private IReactiveMemoryPoolItemReinitializeStream<IndexGameConfigurationAndUserData, CategoryItemExposer> reactiveMemoryPoolItemReinitializeStream = default!;
        
        /// <summary>
        /// SelectMany merges the tap streams of all currently reinitialized items into one output.
        /// </summary>
        protected override IObservable<Transitions.Models.StartGameData<LevelConfigData, float>> Describe()
        {
            return reactiveMemoryPoolItemReinitializeStream
                .SelectMany(item => CollectionSelector(item));
        }

        private IObservable<Transitions.Models.StartGameData<LevelConfigData, float>> CollectionSelector([NotNull] Common.Zenject.Pools.ReactiveMemoryPool.Streams.ReactiveMemoryPoolItemReinitialize<IndexGameConfigurationAndUserData, CategoryItemExposer> item)
        {
            // An index outside the configurations yields an empty stream, so that item produces no
            // taps instead of throwing.
            if (item.ReinitializeInfo.Configurations.IsOutOfRange(item.ReinitializeInfo.Index))
            {
                return Observable.Empty<Transitions.Models.StartGameData<LevelConfigData, float>>();
            }

            LevelOrCategory<LevelConfigData> levelOrCategory = item.ReinitializeInfo.Configurations[item.ReinitializeInfo.Index];
            
            // There is one inner stream per level. A missing Levels value becomes an empty array,
            // which makes an empty merge that emits nothing.
            return Observable.Merge(
                    levelOrCategory
                        .Levels
                        .GetValueOrElseGet(() => new ILevelConfiguration<LevelConfigData>[0])
                        .Select((level, pos) => GetLevelConfig(item, level, pos))
                )
                .TakeUntil(reactiveMemoryPoolItemDespawnedStream
                    .Where(despawned => despawned == item.PooledItem)
                );
        }
        
        /// <summary>
        /// pos is the level's position in the configuration and is also used to pick the button at
        /// the same position in CategoryItemScript.Levels.
        /// </summary>
        private static IObservable<Transitions.Models.StartGameData<LevelConfigData, float>> GetLevelConfig(Common.Zenject.Pools.ReactiveMemoryPool.Streams.ReactiveMemoryPoolItemReinitialize<IndexGameConfigurationAndUserData, CategoryItemExposer> item, ILevelConfiguration<LevelConfigData> level, int pos)
        {
            // We return non-acutal level with no awards if user doesn't have a save for this level, and this isn't
            // the current level that the user should play.
            if (!item.ReinitializeInfo.UserSaveData.LevelSaveData.ContainsKey(level.Id) &&
                !item.ReinitializeInfo.UserCurrentLevel.Match(lvl => lvl.Id == level.Id))
            {
                // Levels with no save that are not the current level stay silent, so their buttons
                // never start a game.
                return Observable.Empty<Transitions.Models.StartGameData<LevelConfigData, float>>();
            }
            
            // Each press opens a new wait for a release. Switch drops a pending wait when another
            // press arrives, so only the latest press pairs with a release.
            return item.PooledItem.CategoryItemScript.Levels[pos].Button.OnPointerDownAsObservable()
                .Select(pointerDown =>
                {
                    Vector2 mouseDownPosition = pointerDown.position;

                    // First takes only the next release. If that release fails the drag check, the
                    // inner stream completes without emitting.
                    return item.PooledItem.CategoryItemScript.Levels[pos].Button.OnPointerUpAsObservable()
                        .First()
                        .Where(pointerUp => Mathf.Abs(pointerUp.position.y - mouseDownPosition.y) < MinimumDeltaForDragging)
                        .Select(_ => new Transitions.Models.StartGameData<LevelConfigData, float>(level, item.ReinitializeInfo.UserSaveData.LevelSaveData.GetOptionalValue(level.Id)))
                    ;
                })
                .Switch();
        }
    }
}
