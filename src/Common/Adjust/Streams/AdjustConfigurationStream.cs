/*
 * Builds an Adjust configuration each time initialization is requested, and replays the latest one
 * to subscribers. The app token and five numeric app-secret parts come from the remote config by
 * key. The environment is chosen from the application identifier. Logging, background sending,
 * event buffering and deferred deeplink launch are set to fixed values.
 */
using System;
using Common.Adjust.Contracts;
using Common.Configuration.ScriptableObjects;
using Common.Reactive;
using com.adjust.sdk;
using PluginsAdditions.AdjustAdditions.Signals;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Adjust.Streams
{
    public class AdjustConfigurationStream : AbstractReplayLastStream<AdjustConfig>, IAdjustConfigurationStream
    {
        [Inject]
        private AbstractConfigScriptableObject config;
        
        [Inject]
        private IObservable<WantToInitializeAdjustInfo> wantToInitializeAdjustStream;

        // --- Adjust and releated key
        private const string ADJUST_APP_TOKEN_KEY = "Adjust_App_Token";
        /// <summary>
        /// The secret ID and its four parts are read as strings under these keys and parsed as
        /// longs.
        /// </summary>
        private const string ADJUST_APP_SECRET_ID_KEY = "Adjust_App_Secret_Id";
        private const string ADJUST_APP_SECRET_LONG1_KEY = "Adjust_App_Secret_Long1";
        private const string ADJUST_APP_SECRET_LONG2_KEY = "Adjust_App_Secret_Long2";
        private const string ADJUST_APP_SECRET_LONG3_KEY = "Adjust_App_Secret_Long3";
        private const string ADJUST_APP_SECRET_LONG4_KEY = "Adjust_App_Secret_Long4";
        
        /// <summary>
        /// Each request yields a fresh AdjustConfig; AdjustInitializationController uses only the
        /// first one it pairs with a request.
        /// </summary>
        protected override IObservable<AdjustConfig> Describe()
        {
            return wantToInitializeAdjustStream
                .Select(_ => GetAdjustConfig());
        }

        private AdjustConfig GetAdjustConfig()
        {
            // Any identifier containing "stage" or "preprod" selects Sandbox, and every other
            // identifier selects Production. The check is case-sensitive, so "Stage" still selects
            // Production.
            var environment = !Application.identifier.Contains("stage") && !Application.identifier.Contains("preprod")
                ? AdjustEnvironment.Production
                : AdjustEnvironment.Sandbox;

            var adjustConfig = new AdjustConfig(config.GetString(ADJUST_APP_TOKEN_KEY), environment, false);
            adjustConfig.setLogLevel(AdjustLogLevel.Info);
            adjustConfig.setSendInBackground(false);
            adjustConfig.setEventBufferingEnabled(false);
            adjustConfig.setLaunchDeferredDeeplink(false);
            // long.Parse throws if a value is null or not a valid integer. Because this runs
            // inside Select, the stream then errors instead of yielding a config.
            adjustConfig.setAppSecret (
                secretId: long.Parse(config.GetString(ADJUST_APP_SECRET_ID_KEY)),
                info1: long.Parse(config.GetString(ADJUST_APP_SECRET_LONG1_KEY)),
                info2: long.Parse(config.GetString(ADJUST_APP_SECRET_LONG2_KEY)),
                info3: long.Parse(config.GetString(ADJUST_APP_SECRET_LONG3_KEY)),
                info4: long.Parse(config.GetString(ADJUST_APP_SECRET_LONG4_KEY))
            );
            
            return adjustConfig;
        }
    }
}
