/*
 * Computes a level's end-game result by handing the current level to the shape filler. The filler
 * is injected under the "ShapeFiller" id, the same id the game controllers use to initialize it
 * and to enable hints.
 */
using ElveMex.Scripts.Game.Components;
using ElveMex.Scripts.Game.Models;
using Configuration.Models;
using Common.Zenject;
using Common.Reactive;
using Transitions.Models;
using Transitions.Services;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;
using Observable = UniRx.Observable;
using Unit = UniRx.Unit;

namespace ElveMex.Scripts.Game.Services
{
    public class GameService : IGameService<LevelConfigData, float>
    {
        [Inject(Id = "ShapeFiller")] private ShapeFillerScript shapeFillerScript;
        
        public EndGameResult<LevelConfigData, float> ComputeGameResult(ILevelConfiguration<LevelConfigData> currentLevel)
        {
            return shapeFillerScript.GetEndGameResult(currentLevel);
        }
    }
}
