/*
 * Raises a Unit each time a level is selected from the menu, so choosing a level is the signal to
 * leave the level menu.
 */
using Common.Reactive;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Levels.Contracts;
using Transitions.Streams;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Levels.Streams {
  public class WantToExitLevelMenuStream : AbstractHotStream<Unit>, IWantToExitLevelMenuStream {
    [Inject]
    private ISelectedLevelFromMenuStream<LevelConfigData, float> selectedLevelFromMenuStream;

    protected override IObservable<Unit> Describe() {
      return selectedLevelFromMenuStream.AsUnitObservable();
    }
  }
}
