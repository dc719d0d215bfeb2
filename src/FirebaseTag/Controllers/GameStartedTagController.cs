/*
 * Logs "game_started" to Firebase Analytics each time a level starts, with the level's index and
 * id. Like the advertisement tag controllers, it logs nothing in the editor.
 */
using Common.Zenject;
using Firebase.Analytics;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace FirebaseTag.Controllers
{
    public class GameStartedTagController<TLevelConfigData, TLevelSaveData> : AbstractController
    {
        [Inject]
        private IStartGameStream<TLevelConfigData, TLevelSaveData> startGameStream;

        protected override void InitializeController()
        {
            if (Application.isEditor)
            {
                return;
            }
            startGameStream.Subscribe(data => FirebaseAnalytics.LogEvent("game_started",
                    new Parameter("level_index", data.LevelConfiguration.LevelIndex),
                    new Parameter("level_id", data.LevelConfiguration.Id)))
                .AddTo(Disposable);
        }
    }
}
