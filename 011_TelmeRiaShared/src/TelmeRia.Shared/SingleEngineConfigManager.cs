/*
 * Builds a reels engine config for one sub-game. It clones the shared default config and overlays
 * the sub-game's own config on the clone. It also hands out typed custom configs from the cache
 * filled during loading. When that cache is empty, LoadCustomConfig calls GetConfig first to fill
 * it.
 */
using System;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.Config.NRE.Dto;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Shared
{
    public class SingleEngineConfigManager : SlotConfigManagerBase, ISlotConfigManager
    {
        private readonly Game _game;

        public SingleEngineConfigManager(Game game)
        {
            _game = game;
        }

        public ReelsEngineConfig GetConfig(Game game, int subGameId)
        {
            // LoadDefaultConfig returns true only on failure, and that becomes an exception here.
            // The default config is loaded once and then reused.
            if(LoadDefaultConfig(game, subGameId, force: true))
                throw new SlotConfigLoadingExeption(String.Format("Default config loading failed for {0}!", subGameId));

            // Cloning leaves the shared default unchanged when the sub-game values are loaded into
            // result.
            ReelsEngineConfig result = _defaultConfig.Clone();

            string configName = String.Format(GameConfigPattern, subGameId);
            string assetsName = String.Format(GameCommonPattern, subGameId);

            ReelsEngineConfigDto loadedConfigDto = Load(game, subGameId, configName, assetsName, true);
            // If no sub-game config is found, the method returns null instead of the plain default
            // clone.
            if(loadedConfigDto == null)
                return null;

            result.Load(loadedConfigDto);
            return result;
        }

        
        public T LoadCustomConfig<T>(int subGameId) where T : ICustomGameConfig, new()
        {
            if(CustomConfigsJson.IsNullOrEmpty())
                GetConfig(_game, subGameId);

            var config = new T();

            // A sub-game with no custom entry gets a new T with only its constructor defaults.
            if(CustomConfigsJson.TryGetValue(subGameId, out var value))
                config.Load(value);

            return config;
        }
    }
}
