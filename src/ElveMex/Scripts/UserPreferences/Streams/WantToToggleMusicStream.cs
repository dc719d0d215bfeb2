/*
 * Merges the clicks of the options-menu and pause-menu music toggle buttons into one hot stream.
 */
using Common.Component;
using Common.Reactive;
using User.Models;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.UserPreferences.Streams
{   
    public class WantToToggleMusicStream : AbstractHotStream<WantToToggleMusic>
    {
        [Inject(Id = "Options/MusicToggle")]
        private ToggleButtonScript optionsMenuToggleMusicButton;
        
        [Inject(Id = "Pause/MusicToggle")]
        private ToggleButtonScript pauseMenuToggleMusicButton;

        protected override IObservable<WantToToggleMusic> Describe()
        {
            // Each click on either button yields a new WantToToggleMusic that carries no on or off
            // value, only the fact of a tap.
            return Observable.Merge(
                optionsMenuToggleMusicButton.mainButton.OnClickAsObservable(),
                pauseMenuToggleMusicButton.mainButton.OnClickAsObservable()
            ).Select(_ => new WantToToggleMusic());
        }
    }
}
