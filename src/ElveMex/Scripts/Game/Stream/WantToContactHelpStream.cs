/*
 * Emits a Unit for each click on the pause screen's help button or the options screen's help
 * button, merged into one hot stream.
 */
using System;
using Common.Reactive;
using Common.Zenject;
using TMPro;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using Zenject;

namespace ElveMex.Scripts.Game.Stream
{
    public interface IWantToContactHelpStream : IObservable<Unit>
    {
    }

    public class WantToContactHelpStream : AbstractHotStream<Unit>, IWantToContactHelpStream
    {
        [Inject(Id = "Pause/HelpButton")] private Button pauseHelpButton;
        [Inject(Id = "Options/HelpButton")] private Button optionHelpButton;
        
        protected override IObservable<Unit> Describe()
        {
            // Both buttons are injected by id, and the merged stream carries no data beyond the
            // fact that a click happened.
            return Observable.Merge(
                pauseHelpButton.OnClickAsObservable(),
                optionHelpButton.OnClickAsObservable());
        }
    }
}
