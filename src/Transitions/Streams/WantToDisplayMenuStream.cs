/*
 * Emits when the splash screen's menu button is clicked, letting at most one click through each
 * second.
 */
using System;
using Common.Reactive;
using UniRx;
using UnityEngine.UI;
using Zenject;

namespace Transitions.Streams
{
    public class WantToDisplayMenuStream : AbstractHotStream<Unit>, IWantToDisplayMenuStream
    {
        [Inject(Id = "Splash/MenuButton")] private Button menuButton;

        protected override IObservable<Unit> Describe()
        {
            return menuButton.OnClickAsObservable().ThrottleFirst(TimeSpan.FromSeconds(1));
        }
    }
}
