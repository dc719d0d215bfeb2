/*
 * Registers the game's controllers, streams and services in the Zenject container and is run from
 * MainSceneInstaller. Controllers, streams and services each go through their own binding helper.
 */
using Common.Zenject;
using ElveMex.Scripts.Analytics.Controllers;
using ElveMex.Scripts.Game.Controller;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Game.Services;
using ElveMex.Scripts.Game.Stream;
using Transitions.Models;
using Zenject;

namespace ElveMex.Scripts.Game.Installers
{
    public class GameInstaller : Installer<GameInstaller>
    {
        public override void InstallBindings()
        {
            Container.BindController<GameStartedController>();
            Container.BindController<GameCompletedController>();
            Container.BindController<GameHintController>();
            Container.BindController<LevelMenuController>();
            Container.BindController<HintConsumedTagController>();
            Container.BindController<ContactHelpController>();
            Container.BindController<ApplicationVersionController>();
            
            // WantToShowHintStream, bound here, implements the IWantToShowHintStream that
            // GameHintController injects. AllowManualGameStateChangeController is bound among the
            // streams, through BindStream.
            Container.BindStream<EndGameTriggerStream>();
            Container.BindStream<WantToShowHintStream>();
            Container.BindStream<AllowManualGameStateChangeController>();
            Container.BindStream<WantToContactHelpStream>();
            
            
            // These two services implement IGameService and ISaveService with LevelConfigData and
            // float as their data types. Those types must match the generic arguments given to the
            // transition installers in MainSceneInstaller.
            Container.BindService<GameService>();
            Container.BindService<SaveService>();
        }
    }
}
