/*
 * Moves the scroll list back to its reset position when the game state changes away from
 * LevelMenuReady, and also whenever the A key is pressed. DistinctUntilChanged keeps repeated
 * non-ready states from triggering repeated resets. The key check runs once per frame.
 */
using Common.Component.InfiniteRxScrollList.Scripts.Setters;
using Common.Zenject;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Levels.Controllers
{
    public class ResetListPositionController : AbstractController
    {
        [Inject(Id = "InfiniteRxScrollList/Camera")]
        private Camera camera;

        [Inject]
        private ICurrentGameStateStream currentGameStateStream;

        [Inject]
        private IResetListSetter resetListSetter;


        protected override void InitializeController()
        {
            currentGameStateStream
                .Select(state => state != GameState.LevelMenuReady)
                .DistinctUntilChanged()
                .Where(b => b)
                .Merge(
                    Observable.EveryUpdate().Where(_ => Input.GetKeyDown(KeyCode.A)).Select(_ => true)
                )
                .Do(_ => resetListSetter.ResetList())
                .Subscribe()
                .AddTo(Disposable);
        }
    }
}
