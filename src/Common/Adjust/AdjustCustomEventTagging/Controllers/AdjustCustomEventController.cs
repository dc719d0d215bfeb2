/*
 * Counts games started and full-screen ads shown across sessions, and reports milestone counts to
 * Adjust. InitializeController loads both totals from ObscuredPrefs and then subscribes to three
 * streams: each interstitial shown or non-error rewarded result raises the ad total, and each
 * game-start emission raises the game total. Each Inform method increments its field, writes and
 * saves it at once, and at fixed multiples up to 250 tracks an Adjust event. The event's token is
 * looked up in the remote config under a milestone-specific key.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Common.Adjust.Contracts;
using Common.Configuration.ScriptableObjects;
using Common.Zenject;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Rewarded;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using UniRx;
using UnityEngine;
using Zenject;
using Transitions.Streams;
using Transitions.Models;

namespace Common.Adjust.AdjustCustomEventTagging.Controllers
{
    public class AdjustCustomEventController<TLevelConfigData, TLevelSaveData, TAdinCubeSourceType> : AbstractController
    {
        /// <summary>
        /// Renaming either key makes GetOrCreateIntProperty seed a fresh zero entry, so existing
        /// players restart their counts.
        /// </summary>
        private const string TOTAL_GAME_STARTED_COUNT_KEY = "adjust_total_game_started_count";
        private const string TOTAL_FULL_SCREEN_AD_SHOWN_COUNT_KEY = "adjust_total_full_screen_reward_count";
        
        [Inject]
        private AbstractConfigScriptableObject abstractConfigScriptableObject;
        [Inject]
        private IStartGameStream<TLevelConfigData, TLevelSaveData> loadGameLevelStream;
        [Inject]
        private IAdinCubeRewardedResultStream<TAdinCubeSourceType> adinCubeRewardedResultStream;
        [Inject] 
        private IAdinCubeInterstitialShownStream interstitialShownStream;

        /// <summary>
        /// Working copies of the stored totals; both Inform methods increment these and write them
        /// back, so the fields and ObscuredPrefs stay equal.
        /// </summary>
        private int total_game_started_count;
        private int total_full_screen_ad_shown_count;

        protected override void InitializeController()
            {
                total_game_started_count =
                    GetOrCreateIntProperty(TOTAL_GAME_STARTED_COUNT_KEY);
                total_full_screen_ad_shown_count =
                    GetOrCreateIntProperty(TOTAL_FULL_SCREEN_AD_SHOWN_COUNT_KEY);

                // Every interstitial shown and any rewarded result type other than Error add to
                // one shared total.
                Observable
                    .Merge(
                        interstitialShownStream,
                        adinCubeRewardedResultStream
                            .Where(result => result.ResultType != AdinCubeRewardedResultType.Error)
                            .AsUnitObservable())
                    .Subscribe(_ =>
                    {
                        InformFullScreenAdShown();
                    })
                    .AddTo(Disposable);

                loadGameLevelStream
                .Subscribe(_ =>
                {
                    InformGameStarted();
                })
                .AddTo(Disposable);
            }

        private void InformGameStarted()
        {
            total_game_started_count++;
            // Saving on every increment keeps the total even if the app stops before the next
            // save.
            ObscuredPrefs.SetInt(TOTAL_GAME_STARTED_COUNT_KEY, total_game_started_count);
            ObscuredPrefs.Save();      

            // Milestones are 10, 20, ..., 250. For example, the 30th start tracks the token under
            // game_started_30, while the 260th start tracks nothing even though the total keeps
            // growing.
            if (total_game_started_count > 0
                && total_game_started_count % 10 == 0
                && total_game_started_count < 251)
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log($"AdjustCustomEventController - total_game_started_count : {total_game_started_count}");
                }

                com.adjust.sdk.Adjust.trackEvent(new com.adjust.sdk.AdjustEvent(abstractConfigScriptableObject.GetString($"game_started_{total_game_started_count}")));
            }
        }

        private void InformFullScreenAdShown()
        {
            total_full_screen_ad_shown_count++;
            ObscuredPrefs.SetInt(TOTAL_FULL_SCREEN_AD_SHOWN_COUNT_KEY, total_full_screen_ad_shown_count);
            ObscuredPrefs.Save();

            // Milestones are 25, 50, ..., 250, ten in all; for example, the 75th ad looks up
            // fullscreen_ad_shown_75.
            if (total_full_screen_ad_shown_count > 0
                && total_full_screen_ad_shown_count % 25 == 0
                && total_full_screen_ad_shown_count < 251)
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log($"AdjustCustomEventController - InformFullScreenAdShown : {total_full_screen_ad_shown_count}");
                }

                com.adjust.sdk.Adjust.trackEvent(new com.adjust.sdk.AdjustEvent(abstractConfigScriptableObject.GetString($"fullscreen_ad_shown_{total_full_screen_ad_shown_count}")));
            }
        }

        /// <summary>
        /// Writes initialValue only when the key is absent, so an existing total is returned
        /// unchanged; the new entry is not saved here.
        /// </summary>
        private static int GetOrCreateIntProperty(string propertyName, int initialValue = 0)
        {
            if (!ObscuredPrefs.HasKey(propertyName))
            {
                ObscuredPrefs.SetInt(propertyName, initialValue);
            }

            return ObscuredPrefs.GetInt(propertyName);
        }
    }
}
