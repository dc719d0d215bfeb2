/*
 * Shows the pause text while the game status is Paused and hides it while the status is Running.
 */
using System;
using Common.Zenject;
using TMPro;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace Transitions.Controllers
{
    public class GameStatusController : AbstractController
    {
        [Inject] private IGameStatusStream gameStatusStream;
        [Inject(Id = "PauseGameText")] private TextMeshProUGUI pauseText;

        protected override void InitializeController()
        {
            gameStatusStream.Do(gameStatus => SetGameStatus(gameStatus)).Subscribe().AddTo(Disposable);
        }

        private void SetGameStatus(GameStatus gameStatus)
        {
            // Running and Paused are the only handled values; any other status throws from inside
            // the stream subscription.
            switch (gameStatus)
            {
                case GameStatus.Running:
                    pauseText.enabled = false;
                    break;
                case GameStatus.Paused:
                    pauseText.enabled = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(gameStatus), gameStatus, null);
            }
        }
    }
}
