/*
 * Builds, once per game session, the fake reels for every engine of the four base-game slot types.
 * When the init-game state is first entered, it asks the configurator which engine indexes belong
 * to each slot type. For each of those engines it prepares the reels spun in that engine's regular
 * config and stores them as a Slot280FakeReelsInfo, using that slot's icon replacement rule.
 * Lookups by engine index only work after this has run.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot280.Config.Icons;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot280.FakeReels
{
    internal class Slot280FakeReelsProvider
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IConfigReelsPreparer _configReelsPreparer;
        private readonly Slot280SlotConfigurator _slotConfigurator;
        private readonly ISlot280Slot1IconsConfig _slot1IconsConfig;
        private readonly ISlot280Slot2IconsConfig _slot2IconsConfig;
        private readonly ISlot280Slot3IconsConfig _slot3IconsConfig;
        private readonly ISlot280Slot4IconsConfig _slot4IconsConfig;

        /// <summary>
        /// Holds one entry per engine index that the configurator reports, filled in the order slot
        /// 1, 2, 3, 4.
        /// </summary>
        private readonly List<Slot280FakeReelsInfo> _fakeReels = new List<Slot280FakeReelsInfo>();

        public Slot280FakeReelsProvider(
            IGameStateMachine<SpinResponse> stm,
            IMultiGameConfig multiGameConfig,
            IConfigReelsPreparer configReelsPreparer,
            Slot280SlotConfigurator slotConfigurator,
            ISlot280Slot1IconsConfig slot1IconsConfig,
            ISlot280Slot2IconsConfig slot2IconsConfig,
            ISlot280Slot3IconsConfig slot3IconsConfig,
            ISlot280Slot4IconsConfig slot4IconsConfig)
        {
            _stm = stm;
            // Subscribes in the constructor, so the provider must exist before the init-game state
            // is entered, or the reels are never built.
            _stm.GetInitGame().Entered += OnInitGame;
            _multiGameConfig = multiGameConfig;
            _configReelsPreparer = configReelsPreparer;
            _slotConfigurator = slotConfigurator;
            _slot1IconsConfig = slot1IconsConfig;
            _slot2IconsConfig = slot2IconsConfig;
            _slot3IconsConfig = slot3IconsConfig;
            _slot4IconsConfig = slot4IconsConfig;
        }

        private void OnInitGame()
        {
            // Unsubscribes first, so the list is filled only once even if the init-game state is
            // entered again.
            _stm.GetInitGame().Entered -= OnInitGame;
            AddFakeReelsInfo(Slot280SlotType.BaseGameSlot1, _slot1IconsConfig.IconsReplaceConfig);
            AddFakeReelsInfo(Slot280SlotType.BaseGameSlot2, _slot2IconsConfig.IconsReplaceConfig);
            AddFakeReelsInfo(Slot280SlotType.BaseGameSlot3, _slot3IconsConfig.IconsReplaceConfig);
            AddFakeReelsInfo(Slot280SlotType.BaseGameSlot4, _slot4IconsConfig.IconsReplaceConfig);
        }

        private void AddFakeReelsInfo(Slot280SlotType slotType, ISlot280IconsReplaceConfig replaceConfig)
        {
            // If an engine index is reported under more than one type, it gets more than one
            // entry, and the lookups below return the first one added.
            var filteredEngines = _slotConfigurator.GetEngineIndexesByType(slotType);
            foreach (var engineIndex in filteredEngines)
            {
                var gameConfig = _multiGameConfig.GameConfigs[engineIndex];
                // Reels come from each engine's RegularSpinConfig.SpinedReels, and the same set
                // also serves as the basis for the smart reels.
                var regularFakeReels = _configReelsPreparer.PrepareReels(gameConfig.RegularSpinConfig.SpinedReels, null);
                var regularFakeReelsInfo = new Slot280FakeReelsInfo(engineIndex, regularFakeReels, replaceConfig);
                _fakeReels.Add(regularFakeReelsInfo);
            }
        }

        public List<List<int>> GetRegularFakeReels(int engineIndex)
        {
            // First throws InvalidOperationException when no entry matches, for example before
            // init or for an engine not reported under any of the four types.
            return _fakeReels.First(x => x.EngineIndex == engineIndex).RegularFakeReels;
        }

        public List<List<int>> GetSmartFakeReels(int engineIndex)
        {
            return _fakeReels.First(x => x.EngineIndex == engineIndex).SmartFakeReels;
        }
    }
}
