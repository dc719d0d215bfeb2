/*
 * Turns pooled list items into either a category banner or a row of level buttons, based on the
 * entry each item is assigned. Items are hidden whenever the pool spawns or despawns them, and
 * they become visible again only when a reinitialize event gives them an index inside the
 * configuration list. The path runs from SetCorrectConfiguration to SetLevelOrCategory, and from
 * there to SetCategory or SetLevels; SetLevels fills each row through SetLevel and its status
 * helpers. Every visible row gets the same height, and its colours come from
 * CategoryConfiguration, looked up by category index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Collections;
using Common.Component;
using Common.Optional;
using Common.Zenject.Pools.ReactiveMemoryPool.Contracts;
using Common.Zenject.Pools.ReactiveMemoryPool.Streams;
using ElveMex.Configuration;
using ElveMex.Scripts.Game.Components;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Levels.Entities;
using ModestTree;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using static Transitions.Services.EndGameStatusHelper;
using User.Models;
using Configuration.Models;

using Transitions.Models;

namespace ElveMex.Scripts.Levels.Controllers
{
    public class ItemController : IInitializable, IDisposable
    {
        /// <summary>
        /// Holds both subscriptions made in Initialize and is released in Dispose.
        /// </summary>
        private readonly CompositeDisposable disposable = new CompositeDisposable();
        [Inject]
        private IReactiveMemoryPoolItemSpawnedStream<CategoryItemExposer> reactiveMemoryPoolItemSpawnedStream;

        [Inject]
        private IReactiveMemoryPoolItemDespawnedStream<CategoryItemExposer> reactiveMemoryPoolItemDespawnedStream;

        [Inject]
        private IReactiveMemoryPoolItemReinitializeStream<IndexGameConfigurationAndUserData, CategoryItemExposer> reactiveMemoryPoolItemReinitializeStream;

        [Inject]
        private LevelImageConfig levelImageConfig;

        [Inject]
        private CategoryConfiguration categoryConfiguration;

        [Inject]
        private Localization.Contracts.ILocalizationManager localizationManager;


        /// <summary>
        /// Height given to every item's RectTransform, whether it is shown or hidden, so all rows
        /// are the same height.
        /// </summary>
        private const float ItemSize = 160f;


        public void Initialize()
        {
            // Spawned and despawned items are both hidden here, so a reused item never shows stale
            // content before its reinitialize event arrives.
            reactiveMemoryPoolItemDespawnedStream
                .Merge(reactiveMemoryPoolItemSpawnedStream)
                .Do(DisableComponents)
                .Subscribe()
                .AddTo(disposable);


            // Each reinitialize event carries the pooled item and the data that decides what it
            // shows.
            reactiveMemoryPoolItemReinitializeStream
                .Do(data => SetCorrectConfiguration(data))
                .Subscribe()
                .AddTo(disposable);
        }

        private void SetCorrectConfiguration(ReactiveMemoryPoolItemReinitialize<IndexGameConfigurationAndUserData, CategoryItemExposer> reinitializeInfo)
        {
            reinitializeInfo.PooledItem.IsFirst = reinitializeInfo.ReinitializeInfo.Index == 0;
            // For example, with 5 configurations only Index 4 is last; the IsEmpty check stops an
            // Index of -1 from counting as last when the list is empty.
            reinitializeInfo.PooledItem.IsLast = reinitializeInfo.ReinitializeInfo.Index == reinitializeInfo.ReinitializeInfo.Configurations.Count - 1 &&
                !reinitializeInfo.ReinitializeInfo.Configurations.IsEmpty();
            var indexInRange = reinitializeInfo.ReinitializeInfo.Index >= 0 &&
                reinitializeInfo.ReinitializeInfo.Index < reinitializeInfo.ReinitializeInfo.Configurations.Count;

            // The first and last flags are set even for an index outside the list; such an item is
            // simply hidden.
            if (!indexInRange)
            {
                DisableComponents(reinitializeInfo.PooledItem);
                return;
            }

            var configuration = reinitializeInfo.ReinitializeInfo.Configurations[reinitializeInfo.ReinitializeInfo.Index];
            EnableComponents(reinitializeInfo.PooledItem);
            SetLevelOrCategory(configuration, reinitializeInfo.ReinitializeInfo.UserSaveData, reinitializeInfo.PooledItem, reinitializeInfo.ReinitializeInfo.UserCurrentLevel);
        }

        /// <summary>
        /// Both optionals are checked, so an entry that holds both a category and levels would have
        /// both applied, with the levels applied last.
        /// </summary>
        private void SetLevelOrCategory(LevelOrCategory<LevelConfigData> configuration, UserSaveData<float> userSaveData, CategoryItemExposer exposer, Optional<ILevelConfiguration<LevelConfigData>> userCurrentLevel)
        {
            configuration.Category.IfPresent(cat => SetCategory(cat, userSaveData, exposer));
            configuration.Levels.IfPresent(lvls => SetLevels(lvls, userSaveData, exposer, userCurrentLevel));
        }

        private void SetCategory(ICategoryConfiguration<LevelConfigData> configuration, UserSaveData<float> userSaveData, CategoryItemExposer exposer)
        {
            // The shared item script holds both layouts, so the level rows and level background
            // must be switched off before showing the category banner.
            exposer.CategoryItemScript.CategoryRoot.SetActive(true);
            exposer.CategoryItemScript.Levels.ForEach(lvl => lvl.LevelRoot.SetActive(false));
            exposer.CategoryItemScript.LevelBackground.enabled = false;

            // The category's Index is used directly as the position in CategoryColors and
            // CategoryImages.
            Color32 categoryColor = categoryConfiguration.CategoryColors[configuration.Index];
            SetCountForCategory(configuration, userSaveData, exposer, categoryColor);
            exposer.RectTransform.sizeDelta = new Vector2(exposer.RectTransform.sizeDelta.x, ItemSize);

            exposer.CategoryItemScript.Name.text = localizationManager.Get($"Category_{configuration.Id}_Title", "Fallback");

            exposer.CategoryItemScript.BannerImage.sprite = categoryConfiguration.CategoryImages[configuration.Index];
            exposer.CategoryItemScript.BannerLeft.color = categoryColor;
            exposer.CategoryItemScript.BannerRight.color = categoryColor;
            exposer.CategoryItemScript.BannerFront.color = categoryColor;

            // Both branches use the same tint for the background; the first category has no
            // previous category, so the previous-colour background is turned off only for it.
            if(configuration.Index == 0)
            {
                exposer.CategoryItemScript.Background.color = categoryColor.GetColorWithCustomAlpha(150);
                exposer.CategoryItemScript.PreviousBackground.enabled = false;
            }
            else
            {
                exposer.CategoryItemScript.PreviousBackground.enabled = true;
                exposer.CategoryItemScript.Background.color = categoryColor.GetColorWithCustomAlpha(150);
                exposer.CategoryItemScript.PreviousBackground.color = categoryConfiguration.CategoryColors[configuration.Index - 1].GetColorWithCustomAlpha(150);
            }
        }

        /// <summary>
        /// Chooses one of three badges from the user's saved progress in this category, and sets
        /// the level-range subtitle.
        /// </summary>
        private void SetCountForCategory(ICategoryConfiguration<LevelConfigData> configuration, UserSaveData<float> userSaveData, CategoryItemExposer exposer, Color32 color)
        {
            var levelIds = configuration.Levels.Select(lvl => lvl.Id).ToList();

            // Only levels that have save data are counted, and the seed (0, 0) is returned when
            // none match. For example, 4 saved levels with 3, 3, 2 and 2 stars give starCount 10.
            var (starCount, cupCount) = userSaveData.LevelSaveData
                .Where(pair => levelIds.Contains(pair.Key))
                .Aggregate((0, 0), (acc, pair) => (
                    acc.Item1 + pair.Value.LevelStatus.GetStarCount(),
                    acc.Item2 + pair.Value.LevelStatus.GetCupCount()
                ));

            // Three stars per level is full marks, so 10 stars across 4 levels (10 < 12) shows the
            // star counter. With full stars and fewer cups than levels, it shows the cup counter.
            // Otherwise it shows the completed badge. An empty category gives 0 < 0 twice and
            // falls through to completed.
            if(starCount < 3 * levelIds.Count)
            {
                exposer.CategoryItemScript.StarImage.SetActive(true);
                exposer.CategoryItemScript.CupImage.SetActive(false);
                exposer.CategoryItemScript.CompletedImage.SetActive(false);
                exposer.CategoryItemScript.StarCount.gameObject.SetActive(true);
                exposer.CategoryItemScript.BorderImage.gameObject.SetActive(true);
                exposer.CategoryItemScript.StarCount.text = localizationManager.Get("Star_Count", string.Empty, starCount, 3 * levelIds.Count);
            }
            else if (cupCount < levelIds.Count)
            {
                exposer.CategoryItemScript.StarImage.SetActive(false);
                exposer.CategoryItemScript.CupImage.SetActive(true);
                exposer.CategoryItemScript.CompletedImage.SetActive(false);
                exposer.CategoryItemScript.StarCount.gameObject.SetActive(true);
                exposer.CategoryItemScript.BorderImage.gameObject.SetActive(true);
                exposer.CategoryItemScript.StarCount.text = localizationManager.Get("Cup_Count", string.Empty, cupCount, levelIds.Count);
            }
            else
            {
                exposer.CategoryItemScript.StarImage.SetActive(false);
                exposer.CategoryItemScript.CupImage.SetActive(false);
                exposer.CategoryItemScript.CompletedImage.SetActive(true);
                exposer.CategoryItemScript.StarCount.gameObject.SetActive(false);
                exposer.CategoryItemScript.BorderImage.gameObject.SetActive(false);
            }

            exposer.CategoryItemScript.StarCount.color = color;
            // The range starts at the first level's LevelIndex and spans the level count. For
            // example, LevelIndex 5 with 4 levels gives 5 and 8. An empty category leaves the
            // subtitle unchanged.
            configuration.Levels.FirstOptional().IfPresent(lvl =>
                exposer.CategoryItemScript.SubText.text = localizationManager.Get($"Category_SubText", string.Empty, lvl.LevelIndex, lvl.LevelIndex + configuration.Levels.Count - 1)
            );
        }

        /// <summary>
        /// Hides the category banner and all level rows, then shows one row for each level in
        /// order. Rows beyond levels.Count stay hidden. The levels must not outnumber the item's
        /// rows, because rows are picked by the same index.
        /// </summary>
        private void SetLevels(IList<ILevelConfiguration<LevelConfigData>> levels, UserSaveData<float> userSaveData, CategoryItemExposer exposer, Optional<ILevelConfiguration<LevelConfigData>> userCurrentLevel)
        {
            exposer.CategoryItemScript.CategoryRoot.SetActive(false);
            exposer.CategoryItemScript.Levels.ForEach(lvl => lvl.LevelRoot.SetActive(false));
            // The colour comes from the first level's CategoryIndex minus one, so a level with
            // CategoryIndex 1 uses CategoryColors[0].
            Color32 categoryColor = categoryConfiguration.CategoryColors[levels[0].CategoryIndex - 1];

            exposer.CategoryItemScript.LevelBackground.enabled = true;
            exposer.CategoryItemScript.LevelBackground.color = categoryColor.GetColorWithCustomAlpha(150);
            for (var i = 0; i < levels.Count; i++)
            {
                SetLevel(exposer.CategoryItemScript.Levels[i], levels[i], userSaveData, categoryColor, userCurrentLevel);
            }
        }

        /// <summary>
        /// The current-level state takes priority over saved status. Otherwise, a level with save
        /// data is shown as unlocked and a level without save data is shown as locked.
        /// </summary>
        private static void SetLevel(LevelItemScript levelItemScript, ILevelConfiguration<LevelConfigData> configuration, UserSaveData<float> saveData, Color32 categoryColor, Optional<ILevelConfiguration<LevelConfigData>> userCurrentLevel)
        {
            levelItemScript.LevelRoot.SetActive(true);

            // Match compares this level's Id with the user's current level.
            if (userCurrentLevel.Match(lvl => lvl.Id == configuration.Id))
            {
                SetCurrentLevel(levelItemScript, configuration, categoryColor);
            }
            else
            {
                saveData.LevelSaveData
                .GetOptionalValue(configuration.Id)
                .IfPresentOrElse(save => SetLevelUnlocked(levelItemScript, configuration, save, categoryColor),
                () => SetLevelLocked(levelItemScript, categoryColor));
            }
        }

        private static void SetCurrentLevel(LevelItemScript levelItemScript, ILevelConfiguration<LevelConfigData> configuration, Color32 categoryColor)
        {
            levelItemScript.SetCurrentLevel(configuration, categoryColor);
        }

        /// <summary>
        /// Only winning statuses and Lose change the row. Any other saved status leaves the row
        /// active without calling a state setter.
        /// </summary>
        private static void SetLevelUnlocked(LevelItemScript levelItemScript, ILevelConfiguration<LevelConfigData> configuration, LevelSaveData<float> save, Color32 categoryColor)
        {
            if (save.LevelStatus.IsWinningStatus())
                SetLevelCompleted(levelItemScript, configuration, save, categoryColor);
            else if (save.LevelStatus == UserLevelStatus.Lose)
                SetLevelStarted(levelItemScript, configuration, save, categoryColor);
        }

        private static void SetLevelLocked(LevelItemScript levelItemScript, Color32 categoryColor)
        {
            levelItemScript.SetLocked(categoryColor);
        }

        /// <summary>
        /// A perfect win uses SetPerfect, which takes no category colour; all other winning
        /// statuses are drawn as completed in the category colour.
        /// </summary>
        private static void SetLevelCompleted(LevelItemScript levelItemScript, ILevelConfiguration<LevelConfigData> configuration, LevelSaveData<float> saveData, Color32 categoryColor)
        {
            if(saveData.LevelStatus == UserLevelStatus.WinPerfect)
            {
                levelItemScript.SetPerfect(configuration, saveData);
            }
            else
            {
                levelItemScript.SetCompleted(configuration, saveData, categoryColor);
            }
        }
        private static void SetLevelStarted(LevelItemScript levelItemScript, ILevelConfiguration<LevelConfigData> configuration, LevelSaveData<float> saveData, Color32 categoryColor)
        {
            levelItemScript.SetStarted(configuration, saveData, categoryColor);
        }

        /// <summary>
        /// Ends both pool subscriptions, so no further items are hidden or filled by this
        /// controller.
        /// </summary>
        public void Dispose()
        {
            disposable?.Dispose();
        }

        /// <summary>
        /// Both this method and DisableComponents reset the height to ItemSize; only the visibility
        /// of the item script differs.
        /// </summary>
        private static void EnableComponents(CategoryItemExposer item)
        {
            item.CategoryItemScript.gameObject.SetActive(true);
            item.RectTransform.sizeDelta = new Vector2(item.RectTransform.sizeDelta.x, ItemSize);
        }

        private static void DisableComponents(CategoryItemExposer item)
        {
            item.CategoryItemScript.gameObject.SetActive(false);
            item.RectTransform.sizeDelta = new Vector2(item.RectTransform.sizeDelta.x, ItemSize);
        }
    }
}
