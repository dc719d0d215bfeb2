/*
 * A ScriptableObject installer, made from the Unity Create menu, that sets up the main scene's
 * container. It binds the safe-area controller and two asset-assigned configuration objects. It
 * then runs the module installers for ads, localization, analytics, user data, transitions,
 * configuration, vibrations, game logic, preferences, plugin ordering and popups. Many of these
 * installers are generic over LevelConfigData and float, the same types that the game's
 * controllers and services use.
 */
using Common.Adjust.AdjustCustomEventTagging.Installers;
using ElveMex.Scripts.Ad.Installers;
using Common.Adjust.Installers;
using Common.Component;
using Common.Installers;
using Common.Reactive;
using Common.Zenject;
using Configuration;
using ElveMex.Configuration;
using ElveMex.Scripts.Ad.Model;
using ElveMex.Scripts.Configuration;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Popup;
using ElveMex.Scripts.UserPreferences.Installers;
using FirebaseTag.Installers;
using Localization.Contracts;
using PluginsAdditions.AdinCubeAdditions.Rx.Installers;
using PluginsAdditions.PluginInitializationOrder.Installers;
using User.Installers;
using Transitions;
using Transitions.Models;
using TranslationPopin.Installers;
using UniRx;
using UnityEngine;
using Zenject;
using CommonVibrationInstaller = Common.Vibrations.Installers.VibrationInstaller;
using VibrationInstaller = ElveMex.Scripts.Vibrations.Installers.VibrationInstaller;

namespace ElveMex.Scripts.Game.Installers
{
    [CreateAssetMenu(fileName = "MainSceneInstaller", menuName = "Installers/MainSceneInstaller")]
    public class MainSceneInstaller : ScriptableObjectInstaller<MainSceneInstaller>
    {      
        /// <summary>
        /// Both fields are assigned on the installer asset in the inspector and bound as instances,
        /// so that other classes can inject them.
        /// </summary>
        public LevelImageConfig LevelImageConfig;
        public CategoryConfiguration CategoryConfiguration;
        
        public override void InstallBindings()
        {
            Container.BindController<SafeAreaProviderController>();
            
            Container.BindInstance(LevelImageConfig);
            Container.BindInstance(CategoryConfiguration);
            
            AdinCubeRxInstaller<RewardedAdSourceType>.Install(Container);
            LocalizationInstaller.Install(Container);
            AdjustInstaller.Install(Container);
            AdInstaller.Install(Container);
            // The user and transition installers take LevelConfigData, float and float.
            // SaveService fits this by using float for both result data and save data.
            UserInstaller<LevelConfigData, float, float>.Install(Container);
            TransitionInstaller<LevelConfigData, float, float>.Install(Container);
            ConfigurationInstaller<LevelConfigData>.Install(Container);
            CommonInstaller.Install(Container);
            // Two installers share the name VibrationInstaller, and the using aliases tell them
            // apart. The common one is installed before the game-specific one.
            CommonVibrationInstaller.Install(Container);
            VibrationInstaller.Install(Container);
            GameInstaller.Install(Container);
            // This non-generic ConfigurationInstaller is a separate type from
            // ConfigurationInstaller<LevelConfigData> above, because generic arity distinguishes
            // the names.
            ConfigurationInstaller.Install(Container);
            UserPreferencesInstaller.Install(Container);
            AdjustCustomEventTaggingInstaller<LevelConfigData, float, RewardedAdSourceType>.Install(Container);
            FirebaseTagInstaller<LevelConfigData, float, float, ElveMex.Scripts.Ad.Model.RewardedAdSourceType>.Install(Container);
            PluginInitializationOrderInstaller.Install(Container);
            PopupsInstaller.Install(Container);
        }
    }
}
