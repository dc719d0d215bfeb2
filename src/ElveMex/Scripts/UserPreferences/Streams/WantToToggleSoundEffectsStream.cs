/*
 * Merges the clicks of the options-menu and pause-menu sound effects toggle buttons into one hot
 * stream.
 */
using Common.Component;
using Common.Reactive;
using User.Models;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.UserPreferences.Streams
{   
    public class WantToToggleSoundEffectsStream : AbstractHotStream<WantToToggleSoundEffects>
    {
        [Inject(Id = "Options/SfxToggle")]
        private ToggleButtonScript optionsMenuToggleSoundEffectsButton;
        
        [Inject(Id = "Pause/SfxToggle")]
        private ToggleButtonScript pauseMenuToggleSoundEffectsButton;

        protected override IObservable<WantToToggleSoundEffects> Describe()
        {
            // A tap on either button gives one new WantToToggleSoundEffects with no payload, so
            // nothing here says whether effects end up on or off.
            return Observable.Merge(
                optionsMenuToggleSoundEffectsButton.mainButton.OnClickAsObservable(),
                pauseMenuToggleSoundEffectsButton.mainButton.OnClickAsObservable()
            ).Select(_ => new WantToToggleSoundEffects());
        }
    }
}
