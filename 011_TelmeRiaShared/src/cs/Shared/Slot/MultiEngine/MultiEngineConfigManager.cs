/*
 * Builds one ReelsEngineConfig per engine for a sub-game. GetMultiConfigs first runs the
 * base-class default config load, then LoadMultiConfigs opens a content manager on the sub-game's
 * common path. It caches the optional custom JSON in CustomConfigsJson and reads the slot game
 * config DTO. That DTO either lists references to separate config files or embeds the engine
 * configs in gameConfigs, and each entry becomes a config loaded into a clone of the default
 * config.
 */
using System.Collections.Generic;
using TelmeRia.Content;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.Config.NRE.Dto;
using Monosyne;
using Monosyne.Content;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    public class MultiEngineConfigManager : SlotConfigManagerBase, IMultiEngineConfigManager
    {
        public IList<ReelsEngineConfig> GetMultiConfigs(Game game, int subGameId)
        {
            if (LoadDefaultConfig(game, subGameId, force: true))
                throw new SlotConfigLoadingExeption($"Default config loading failed for {subGameId}!");

            return LoadMultiConfigs(game, subGameId);
        }

        private IList<ReelsEngineConfig> LoadMultiConfigs(Game game, int subGameId)
        {
            var commonPath = string.Format(GameCommonPattern, subGameId);
            IList<ReelsEngineConfig> configProvider;

            // The content manager is disposed when this block ends, so every file, referenced ones
            // included, has to be read inside it.
            using (var contentManager = CompositeContentManager.Build(game, null, commonPath, true))
            {
                var customConfigJson = LoadFromFile<JObject>(contentManager, CustomGameConfig);

                // Only the first custom config seen for a sub-game id is stored; later loads leave
                // the cached JSON unchanged.
                if (customConfigJson != null && !CustomConfigsJson.ContainsKey(subGameId))
                    CustomConfigsJson.Add(subGameId, customConfigJson);

                var configDto = LoadFromFile<ReelsEngineConfigDto>(contentManager, SlotGameConfig);
                // The reference list wins when present; only a null references field falls back to
                // the embedded gameConfigs.
                configProvider = LoadFromMultipleConfigs(contentManager, configDto)
                                 ?? LoadFromSingleConfig(configDto);
            }

            return configProvider;
        }

        private IList<ReelsEngineConfig> LoadFromMultipleConfigs(IContentManager contentManager, ReelsEngineConfigDto dto)
        {
            var references = dto.references;
            // An empty references list is not null, so it yields an empty result and no fallback.
            if (references == null)
                return null;

            var gameConfigs = new List<ReelsEngineConfig>();
            foreach (var reference in references)
            {
                // Each reference is resolved under the slot/ folder, e.g. a reference base is read
                // from slot/base.
                var referencePath = "slot/" + reference;
                var configDto = LoadFromFile<ReelsEngineConfigDto>(contentManager, referencePath);
                gameConfigs.Add(CreateConfig(configDto));
            }

            return gameConfigs;
        }

        private IList<ReelsEngineConfig> LoadFromSingleConfig(ReelsEngineConfigDto dto)
        {
            var gameConfigs = new List<ReelsEngineConfig>();
            // dto.gameConfigs must be non-null when references is null, or this loop throws.
            foreach (var configDto in dto.gameConfigs)
            {
                gameConfigs.Add(CreateConfig(configDto));
            }

            return gameConfigs;
        }

        private ReelsEngineConfig CreateConfig(ReelsEngineConfigDto json)
        {
            // Each DTO is loaded into a fresh result of _defaultConfig.Clone() rather than into
            // _defaultConfig itself, so every engine starts from the same defaults.
            var clone = _defaultConfig.Clone();
            clone.Load(json);
            return clone;
        }
    }
}
