/*
 * Builds the data for the level menu's scrolling list, with category headers, rows of levels, the
 * row to start at and the level to point to. Describe turns game-state changes into one snapshot
 * per level-menu entry, and starts with an empty placeholder. GetListData groups the configured
 * levels by category, lets SelectConfiguration expand each group into a header followed by rows,
 * and counts rows in the same way to find the start index.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Collections;
using Common.Component.InfiniteRxScrollList.Scripts.Streams;
using Common.Optional;
using Common.Reactive;
using Configuration.Models;
using Configuration.Streams;
using ElveMex.Scripts.Game.Models;
using ElveMex.Scripts.Levels.Entities;
using ElveMex.Scripts.Levels.Streams;
using Transitions.Models;
using Transitions.Services;
using Transitions.Streams;
using UniRx;
using User.Models;
using User.Streams;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Levels.Streams {
  public class RefreshFromIndexStream : AbstractHotStream<IndexGameConfigurationAndUserData>, IRefreshFromIndexStream<IndexGameConfigurationAndUserData> {
    /// <summary>
    /// Passed unchanged as MinElementSize, both in the placeholder and in the built data.
    /// </summary>
    private const float MinimumElementSize = 160;
    /// <summary>
    /// Levels per row; the row grouping and the start-index arithmetic both use it, so they stay in
    /// step.
    /// </summary>
    private const int ElementCountPerLine = 3;

    [Inject]
    private IGameConfigurationStream<LevelConfigData> gameConfigurationStream;

    [Inject]
    private ILastUserSaveDataStream<float> lastUserDataStream;

    [Inject]
    private ICurrentGameStateStream currentGameStateStream;

    [Inject]
    private IUserCurrentLevelStream<LevelConfigData> userCurrentLevelStream;

    protected override IObservable<IndexGameConfigurationAndUserData> Describe() {
      // State is read one frame late and filtered to LevelMenuEnter; StartWith emits Loading
      // first, and Switch drops an unfinished snapshot when the next entry arrives.
      return currentGameStateStream
             .DelayFrame(1)
             .Where(state => state == GameState.LevelMenuEnter)
             .StartWith(GameState.Loading)
             .Select(state => {
               if (state == GameState.LevelMenuEnter) {
                 // First takes one combined snapshot per menu entry, so later data changes show
                 // only on the next entry.
                 return gameConfigurationStream
                        .CombineLatest(lastUserDataStream, userCurrentLevelStream,
                                       (configuration, data, currentLevel) => GetListData(configuration, data, currentLevel))
                        .First();
               } else {
                 // Reached only for the Loading value that StartWith adds, because Where passes
                 // nothing else.
                 return Observable.Return(new IndexGameConfigurationAndUserData {
                     Configurations = new List<LevelOrCategory<LevelConfigData>>(),
                     UserCurrentLevel = Optionals.Empty<ILevelConfiguration<LevelConfigData>>(),
                     UserSaveData = new UserSaveData<float>(),
                     InitialStartIndex = 0,
                     MinElementSize = MinimumElementSize,
                 });
               }
             })
             .Switch();
    }

    private static IndexGameConfigurationAndUserData GetListData(IGameConfiguration<LevelConfigData> configuration, 
                                                                             UserSaveData<float> data, 
                                                                             ILevelConfiguration<LevelConfigData> currentLevel) {
      var levelsByCategory = configuration.LevelConfigurations.Values.GroupBy(lvl => lvl.CategoryId).ToList();
      // Lazy until ToList below; the index i of each group becomes its category index.
      var listItems = levelsByCategory.SelectMany((grouping, i) => SelectConfiguration(grouping, i, currentLevel));
      var initialIndex = 0;
      foreach (var categoryLevels in levelsByCategory) {
        if (currentLevel.CategoryId == categoryLevels.Key) {
          // Counts rows from the category's first level, which assumes consecutive LevelIndex
          // values. Example: a first category of 7 levels adds (7+2)/3+1 = 4; if the current level
          // is LevelIndex 12 in a category starting at 8, this adds (12-8)/3 = 1, giving 5.
          initialIndex += (currentLevel.LevelIndex - categoryLevels.First().LevelIndex) / ElementCountPerLine;
          break;
        }

        // Rounds up to whole rows and adds one for the header; if no category matches, every
        // category is summed.
        initialIndex += (categoryLevels.Count() + ElementCountPerLine - 1) / ElementCountPerLine + 1;
      }

      // The level is dropped only when its LevelIndex equals the total level count and its save
      // has a winning status; with no save it is kept.
      var toCurrent = currentLevel.LevelIndex != configuration.LevelConfigurations.Count
                          ? Optionals.Of(currentLevel)
                          : data.LevelSaveData.GetOptionalValue(currentLevel.Id)
                                .Select(save => EndGameStatusHelper.IsWinningStatus(save.LevelStatus) ? Optionals.Empty<ILevelConfiguration<LevelConfigData>>() : Optionals.Of(currentLevel))
                                .GetValueOrElseGet(() => Optionals.Of(currentLevel));
      return new IndexGameConfigurationAndUserData {
          Configurations = listItems.ToList(),
          UserSaveData = data,
          MinElementSize = MinimumElementSize,
          UserCurrentLevel = toCurrent,
          InitialStartIndex = initialIndex
      };
    }

    private static IEnumerable<LevelOrCategory<LevelConfigData>>
        SelectConfiguration(IGrouping<string, ILevelConfiguration<LevelConfigData>> categoryLevels, int index, ILevelConfiguration<LevelConfigData> currentLevel) {
      var result = new List<LevelOrCategory<LevelConfigData>> {
          new LevelOrCategory<LevelConfigData>(new CategoryConfiguration<LevelConfigData>(index, categoryLevels.Key, categoryLevels.ToList()))
      };

      var countLevels = 0;
      // The key reads and increments the counter, which starts at zero for each category, so
      // elements map to 0,0,0,1,… and 7 levels give rows of 3, 3 and 1.
      result.AddRange(categoryLevels.GroupBy(lvl => countLevels++ / ElementCountPerLine).Select(levels => new LevelOrCategory<LevelConfigData>(levels.ToList())));
      return result;
    }
  }
}
