/*
 * Fetches the game configuration JSON from the streaming-assets path through
 * observableWwwService.Get. It turns the JSON's level list into a dictionary of levels, chained in
 * file order with the last level pointing back to the first. The result is published through a
 * reactive property that starts with an empty configuration. Subscribers get the current value
 * first and then every reload.
 */
using Common.Web;
using Common.Zenject;
using Configuration.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using Zenject;

namespace Configuration.Streams
{
    public class GameConfigurationFromJsonStream<TLevelConfigData> : AbstractController, IGameConfigurationStream<TLevelConfigData>
    {
        [Inject]
        private Common.IO.IIoService ioService;
        [Inject]
        private IObservableWWWService observableWwwService;

        /// <summary>
        /// Starts with an empty GameConfiguration, so subscribers receive a value before the
        /// response is parsed.
        /// </summary>
        private readonly IReactiveProperty<IGameConfiguration<TLevelConfigData>> currentConfiguration = new ReactiveProperty<IGameConfiguration<TLevelConfigData>>(new GameConfiguration<TLevelConfigData>());

        protected IObservable<IGameConfiguration<TLevelConfigData>> Describe()
        {
            return observableWwwService.Get(User.Models.ConfigPaths.GameStreamingAssetPath).Select(ParseJson).Last();
        }

        private static IGameConfiguration<TLevelConfigData> ParseJson(string data)
        {
            var configJson = JsonConvert.DeserializeObject<GameConfigurationJson<TLevelConfigData>>(data);
            var levelConfigurations = new Dictionary<string, ILevelConfiguration<TLevelConfigData>>(configJson.LevelConfigurations.Count);
            var levelPrevKey = string.Empty;
            var firstKey = string.Empty;
            // 로컬 레벨 naming 처리에 쓰이는 변수들입니다.
            int globalStageCount = 1;
            // World numbers count changes of CategoryId between consecutive entries, not distinct
            // categories. A category that appears again later gets a new number.
            int worldNumberCount = 0;
            string beforeCategoryId = string.Empty;
            // Example: levels A and B in category x, then C in category y, give stages 1, 2 and 3,
            // worlds 1, 1 and 2, and links A to B, B to C and C to A.
            foreach (var levelConfigurationJson in configJson.LevelConfigurations)
            {
                if (levelConfigurationJson.CategoryId != beforeCategoryId)
                {
                    worldNumberCount++;
                    beforeCategoryId = levelConfigurationJson.CategoryId;
                }

                // globalStageCount++ assigns the current number and then advances it, so stages
                // start at 1. A repeated LevelId replaces the earlier entry.
                levelConfigurations[levelConfigurationJson.LevelId] = new LevelConfiguration<TLevelConfigData>(levelConfigurationJson.LevelId, levelConfigurationJson.CategoryId, levelConfigurationJson.LevelConfigData, globalStageCount++, worldNumberCount);
                if(!string.IsNullOrEmpty(levelPrevKey))
                {
                    levelConfigurations[levelPrevKey].NextLevel = levelConfigurations[levelConfigurationJson.LevelId];
                }
                levelPrevKey = levelConfigurationJson.LevelId;
                if (string.IsNullOrEmpty(firstKey))
                {
                    firstKey = levelConfigurationJson.LevelId;
                }
            }
            // The last level wraps to the first. With no levels, both keys stay empty and this
            // lookup throws KeyNotFoundException, so the JSON must list at least one level.
            levelConfigurations[levelPrevKey].NextLevel = levelConfigurations[firstKey];

            return new GameConfiguration<TLevelConfigData>(configJson.Version, levelConfigurations);
        }

        protected override void InitializeController()
        {
            // Each parsed response replaces the current value. The subscription lasts until the
            // controller's Disposable is disposed.
            observableWwwService.Get(User.Models.ConfigPaths.GameStreamingAssetPath).Select(ParseJson).Subscribe(data =>
            {
                currentConfiguration.Value = data;
            }).AddTo(Disposable);
        }

        public System.IDisposable Subscribe(IObserver<IGameConfiguration<TLevelConfigData>> observer)
        {
            return currentConfiguration.Subscribe(observer);
        }

        public IReactiveProperty<IGameConfiguration<TLevelConfigData>> CurrentConfiguration => currentConfiguration;
    }
}
