/*
 * Turns presses of the splash play button into the level to start. Clicks are throttled to the
 * first in each second, and each click that passes emits the latest value of the user's
 * current-level stream.
 */
using System;
using Configuration.Models;
using Common.Reactive;
using UniRx;
using UnityEngine.UI;
using Zenject;

namespace Transitions.Streams
{
    public class WantToPlayGameStream<TLevelConfigData> : AbstractHotStream<ILevelConfiguration<TLevelConfigData>>,
        IWantToPlayGameStream<TLevelConfigData>
    {
        [Inject(Id = "Splash/PlayButton")] private Button playButton;

        [Inject] private User.Streams.IUserCurrentLevelStream<TLevelConfigData> userCurrentLevelStream;

        protected override IObservable<ILevelConfiguration<TLevelConfigData>> Describe()
        {
            // WithLatestFrom emits nothing for clicks that come before the current-level stream
            // has produced a value.
            return playButton
                .OnClickAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .WithLatestFrom(userCurrentLevelStream, (_, configuration) => configuration);
        }
    }
}
