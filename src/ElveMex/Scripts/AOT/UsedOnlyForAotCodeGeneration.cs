/*
 * Makes a fixed set of closed generic types appear as concrete constructions in code so that
 * ahead-of-time builds include them. These types come from the ad, configuration, game, user,
 * scroll-list, pool and popup libraries. Nothing here does work at runtime: the constructions sit
 * in a private method that nothing in the class calls, so none of these objects is ever created.
 * The type arguments repeat a small set: LevelConfigData, float, RewardedAdSourceType, and
 * IndexGameConfigurationAndUserData paired with CategoryItemExposer.
 */
using Common.Adjust.AdjustCustomEventTagging.Controllers;
using Common.Component.InfiniteRxScrollList.Scripts.Controllers;
using Common.Component.InfiniteRxScrollList.Scripts.Streams;
using Common.Zenject.Pools.ReactiveMemoryPool;
using Common.Zenject.Pools.ReactiveMemoryPool.Streams;
using Configuration.Models;
using Configuration.Streams;
using ElveMex.Scripts.Ad.Model;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Levels.Entities;
using ElveMex.Scripts.Popup.Models;
using FirebaseTag.Controllers;
using PluginsAdditions.AdinCubeAdditions.Rx.Controllers;
using PluginsAdditions.AdinCubeAdditions.Rx.Installers;
using PluginsAdditions.AdinCubeAdditions.Rx.Streams.Rewarded;
using Popups.Controllers;
using Popups.Entities;
using Transitions.Controllers;
using Transitions.Models;
using Transitions.Streams;
using User.Controllers;
using User.Streams;

namespace ElveMex.Scripts.AOT
{
    /// <summary>
    /// Holds no state and serves only as the carrier for the NeverCalled body below.
    /// </summary>
    public class UsedOnlyForAotCodeGeneration
    {
        /// <summary>
        /// Does nothing and never touches NeverCalled, so creating this class has no side effects.
        /// </summary>
        public UsedOnlyForAotCodeGeneration()
        {
        }

        /// <summary>
        /// Each line names a closed generic constructor, which makes that exact instantiation part
        /// of the build. A generic type used at runtime with an argument combination missing from
        /// this list can be unavailable under ahead-of-time compilation. When a new generic type or
        /// argument combination is used elsewhere, add a matching line here. Constructor side
        /// effects don't matter because this body never runs.
        /// </summary>
        private void NeverCalled()
        {
            // The rewarded-ad types are closed over RewardedAdSourceType, and the installer for
            // the same ad library appears further down with the same argument.
            new AdinCubeRewardedResultStream<RewardedAdSourceType>();
            new AdInCubeRewardedController<RewardedAdSourceType>();
            new IsRewardedVideoReadyController<RewardedAdSourceType>();
            new AdinCubeRewardedShownWithInfoStream<RewardedAdSourceType>();
            new GameConfigurationFromJsonStream<LevelConfigData>();
            new GameCompletedStream<LevelConfigData, float>();
            new WantToRetryLastCompletedLevelStream<LevelConfigData, float>();
            new WantToPlayNextLevelStream<LevelConfigData, float>();
            new UserLastCompletedLevelStream<LevelConfigData, float>();
            new LastUserSaveDataStream<float>();
            new UserSaveDataStreamFromJson<float>();
            new UserSaveDataToSaveStream<LevelConfigData, float, float>();
            new UserSaveDataController<float>();
            new GameStartedTagController<LevelConfigData, float>();
            new GameEndedTagController<LevelConfigData, float>();
            new AdvertisementDisplayTagController<RewardedAdSourceType>();
            new AdvertisementDisplayEndedTagController<RewardedAdSourceType>();
            new AdvertisementDisplayFailedTagController<RewardedAdSourceType>();
            new CustomUserPropertyController<LevelConfigData>();
            new AdjustCustomEventController<LevelConfigData, float, RewardedAdSourceType>();
            // The scroll list and memory pool share IndexGameConfigurationAndUserData as their
            // data type, and the pool types pair it with CategoryItemExposer. The pool's created,
            // spawned, despawned and reinitialize streams each need their own entry.
            new ScrollToElementPositionStream<IndexGameConfigurationAndUserData>();
            new ReactiveMemoryPool<IndexGameConfigurationAndUserData, CategoryItemExposer>();
            new ReactiveMemoryPoolItemCreatedStream<IndexGameConfigurationAndUserData, CategoryItemExposer>();
            new ReactiveMemoryPoolItemSpawnedStream<IndexGameConfigurationAndUserData, CategoryItemExposer>();
            new ReactiveMemoryPoolItemDespawnedStream<IndexGameConfigurationAndUserData, CategoryItemExposer>();
            new ReactiveMemoryPoolItemReinitializeStream<IndexGameConfigurationAndUserData, CategoryItemExposer>();
            new ContainerPositionController<IndexGameConfigurationAndUserData>();
            new AdinCubeRxInstaller<RewardedAdSourceType>();
            new AdinCubeRewardedResultStream<RewardedAdSourceType>();
            new AdInCubeRewardedController<RewardedAdSourceType>();
            new IsRewardedVideoReadyController<RewardedAdSourceType>();
            new AdjustCustomEventController<LevelConfigData, float, RewardedAdSourceType>();
            new GameConfigurationFromJsonStream<LevelConfigData>();
            new LevelConfiguration<LevelConfigData>();
            new GameStartedTagController<LevelConfigData, float>();
            new GameEndedTagController<LevelConfigData, float>();
            new AdvertisementDisplayTagController<RewardedAdSourceType>();
            new AdvertisementDisplayEndedTagController<RewardedAdSourceType>();
            new AdvertisementDisplayFailedTagController<RewardedAdSourceType>();
            new CustomUserPropertyController<LevelConfigData>();
            // Each popup content type needs its own PopupController line, because a generic class
            // closed over a different argument is a distinct type.
            new PopupController<HintRewardedPopup>();
            new PopupController<HintRewardedConfirmationPopup>();
            new PopupController<HintRewardedErrorPopup>();
            new PopupController<HintRewardedSkippedPopup>();
            new PopupController<ExitApplicationPopup>();
            new PopupController<GdprContentPopup>();
            new PopupController<OptionPopupContent>();
            new PopupController<PausePopupContent>();
            new PopupController<PrivacyPolicyPopup>();
            // Argument count and order must match each type's declaration exactly. For example,
            // CurrentGameStateController takes three arguments and GameAnimationController takes
            // two.
            new CurrentGameStateController<LevelConfigData, float, float>();
            new GameAnimationController<LevelConfigData, float>();
            new EndGameResult<LevelConfigData, float>();
            new StartGameData<LevelConfigData, float>();
            new CurrentPlayingLevelStream<LevelConfigData, float>();
            new GameCompletedStream<LevelConfigData, float>();
            new StartGameStream<LevelConfigData, float>();
            new WantToPlayGameStream<LevelConfigData>();
            new WantToPlayNextLevelStream<LevelConfigData, float>();
            new WantToRetryLastCompletedLevelStream<LevelConfigData, float>();
            new UserSaveDataController<float>();
            new LastUserSaveDataStream<float>();
            new UserCurrentLevelStream<LevelConfigData>();
            new UserLastCompletedLevelStream<LevelConfigData, float>();
            new UserSaveDataStreamFromJson<float>();
            new UserSaveDataToSaveStream<LevelConfigData, float, float>();
        }
    }
}
