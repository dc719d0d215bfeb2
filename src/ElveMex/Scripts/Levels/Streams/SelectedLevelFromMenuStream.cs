/*
 * Turns each level clicked in the menu into a selection by handing the clicked stream on,
 * unchanged, as this hot stream; the injected current-level stream is not part of what Describe
 * returns.
 */
using Common.Reactive;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Levels.Contracts;
using Transitions.Models;
using UniRx;
using User.Streams;
using Zenject;

namespace ElveMex.Scripts.Levels.Streams {
  public class SelectedLevelFromMenuStream : AbstractHotStream<StartGameData<LevelConfigData, float>>, ISelectedLevelFromMenuStream<LevelConfigData, float> {
    [Inject]
    private IClickedLevelFromMenuStream<LevelConfigData, float> clickedLevelFromMenuStream;

    [Inject]
    private IUserCurrentLevelStream<LevelConfigData> userCurrentLevelStream;

    protected override IObservable<StartGameData<LevelConfigData, float>> Describe() {
      return clickedLevelFromMenuStream;
    }
  }
}
