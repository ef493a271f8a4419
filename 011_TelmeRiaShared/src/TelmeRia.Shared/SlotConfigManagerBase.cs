/*
 * Base class for loading reels engine configs and per-sub-game custom JSON from content packages.
 * Files are read as JSON from content manager streams. For a sub-game, its own asset package is
 * tried first for slot/game_config.json, then the shared game_common package under slot/nre/.
 * Nothing is read unless force is true. The default config and the shared content manager are each
 * created lazily once, with double-checked locking on _lock.
 */
using System.Collections.Generic;
using System.IO;
using TelmeRia.Content;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.Config.NRE.Dto;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Shared
{
    public abstract class SlotConfigManagerBase
    {
        protected const string GameCommonPattern = "game{0}_common";
        protected const string GameConfigPattern = "game_config_{0}.json";
        protected const string SlotGameConfig = "slot/game_config.json";
        protected const string CustomGameConfig = "slot/custom_config.json";

        private const string DefaultConfigPattern = "default_config.json";

        protected ReelsEngineConfig _defaultConfig;

        /// <summary>
        /// Custom config JSON keyed by sub-game id. The first entry loaded for an id is kept, and
        /// later ones are ignored.
        /// </summary>
        protected readonly Dictionary<int, JObject> CustomConfigsJson = new Dictionary<int, JObject>();
        
        protected IContentManager _contentManager;
        
        protected readonly object _lock = new object();

        /// <summary>
        /// Returns true only when the default config could not be loaded. It returns false on
        /// success and when the config was already loaded.
        /// </summary>
        protected bool LoadDefaultConfig(Game game, int subGameId, bool force)
        {
            if(_defaultConfig == null)
            {
                lock (_lock)
                {
                    if (_defaultConfig == null)
                    {
                        var defaultConfig = new ReelsEngineConfig();

                        ReelsEngineConfigDto configDto = Load(game, subGameId, DefaultConfigPattern, string.Empty, force);
                        if (configDto == null)
                            return true;
                        
                        defaultConfig.Load(configDto);
                        // Assigned only after loading succeeds, so a failed load leaves it null
                        // and the next call tries again.
                        _defaultConfig = defaultConfig;
                    }
                }
            }

            return false;
        }

        protected ReelsEngineConfigDto Load(Game game, int subGameId, string configName, string assetsName, bool force)
        {
            // With force false, nothing is read and the result is null.
            if(!force)
                return null;

            return LoadLocal(game, subGameId, configName, assetsName);
        }

        private ReelsEngineConfigDto LoadLocal(Game game, int subGameId, string configName, string assetsName)
        {
            if(_contentManager == null)
            {
                lock (_lock)
                {
                    if (_contentManager == null)
                    {
                        // The shared manager over the game_common package is built once and kept
                        // for the life of this object.
                        _contentManager = CompositeContentManager.Build(game, null, "game_common", true);
                    }
                }
            }

            // An empty assetsName, as the default config uses, skips the per-sub-game package and
            // goes straight to the fallback.
            if (!string.IsNullOrEmpty(assetsName))
            {
                // This package's manager is disposed at the end of the block, after both of its
                // files have been read.
                using var contentManager = CompositeContentManager.Build(game, null, assetsName, true);
                var customConfig = LoadFromFile<JObject>(contentManager, CustomGameConfig);
                if (customConfig != null && !CustomConfigsJson.ContainsKey(subGameId))
                {
                    CustomConfigsJson.Add(subGameId, customConfig);
                }

                var file = LoadFromFile<ReelsEngineConfigDto>(contentManager, SlotGameConfig);
                // A package that has its own slot/game_config.json wins over the shared nre
                // config.
                if (file != null)
                    return file;
            }
            
            // Fallback path: configName game_config_5.json reads slot/nre/game_config_5.json from
            // game_common.
            return LoadFromFile<ReelsEngineConfigDto>(_contentManager, "slot/nre/" + configName);
        }

        protected T LoadFromFile<T>(IContentManager contentManager, string fileName) where T : class
        {
            // A null manager or a null stream gives null rather than an exception.
            var stream = contentManager?.OpenStream(fileName);
            if (stream == null)
                return null;

            // Disposing the reader also closes the stream it wraps.
            using var reader = new StreamReader(stream);
            return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
        }
    }
}
