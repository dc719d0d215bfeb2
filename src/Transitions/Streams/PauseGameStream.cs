/*
 * Turns pause button clicks into an alternating bool that is true after the first click.
 */
using System;
using Common.Reactive;
using UniRx;
using UnityEngine.UI;
using Zenject;

namespace Transitions.Streams
{
    public class PauseGameStream : AbstractHotStream<bool>, IPauseGameStream
    {
        [Inject(Id = "PauseButton")] private Button pauseButton;

        protected override IObservable<bool> Describe()
        {
            return pauseButton.OnClickAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Scan(false, (b, unit) => !b); // Bouton enfonce = false -> true, true -> false 
        }
    }
}
