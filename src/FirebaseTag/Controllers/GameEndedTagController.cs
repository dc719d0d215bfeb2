/*
 * Logs "game_ended" to Firebase Analytics each time a level ends, with the level's index and id,
 * the result status (Lose, Win1Star ... WinPerfect) and the result value. Like the advertisement
 * tag controllers, it logs nothing in the editor.
 */
using Common.Zenject;
using Firebase.Analytics;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace FirebaseTag.Controllers
{
    public class GameEndedTagController<TLevelConfigData, TLevelResultData> : AbstractController
    {
        [Inject]
        private IGameCompletedStream<TLevelConfigData, TLevelResultData> gameCompletedStream;

        protected override void InitializeController()
        {
            if (Application.isEditor)
            {
                return;
            }
            gameCompletedStream.Subscribe(result => FirebaseAnalytics.LogEvent("game_ended",
                    new Parameter("level_index", result.CompletedLevel.LevelIndex),
                    new Parameter("level_id", result.CompletedLevel.Id),
                    new Parameter("result", result.UserLevelStatus.ToString()),
                    new Parameter("value", result.ResultData.ToString())))
                .AddTo(Disposable);
        }
    }
}
