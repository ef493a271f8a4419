/*
 * Supplies the engine, spin configs, reel mapping and view reels for one bonus reel during double
 * re-spins. The engine index is resolved in the constructor, while the engine, configs and mapping
 * are looked up on first access and then cached. GetViewReels cuts this reel's sub view out of the
 * current spin response and blanks two positions of its first reel.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    public class Slot356BonusReelDoubleRsProvider : ISlot356BonusReelDoubleRsProvider
    {
        public int BonusReelId { get; }
        public int ReelEngineIndex { get; }

        public ReelEngine ReelEngine => _reelEngine.Value;
        public ISpinConfig SlowSpinConfig => _slowSpinConfig.Value;
        public ISpinConfig FastSpinConfig => _fastSpinConfig.Value;
        public MultiEngineReelMapping ReelMapping => _reelMapping.Value;

        private readonly int _emptyIconId;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly System.Lazy<ReelEngine> _reelEngine;
        private readonly System.Lazy<ISpinConfig> _slowSpinConfig;
        private readonly System.Lazy<ISpinConfig> _fastSpinConfig;
        private readonly System.Lazy<MultiEngineReelMapping> _reelMapping;

        public Slot356BonusReelDoubleRsProvider(int bonusReelId, 
                                                int emptyIconId, 
                                                ISlotSwitcherEngineConfig switchConfig, 
                                                IMultiReelEngine multiReelEngine,
                                                IMultiGameConfig multiGameConfig,
                                                IMultiEngineReelMapping multiEngineReelMapping,
                                                IResponseProvider<SpinResponse> responseProvider)
        {
            BonusReelId = bonusReelId;
            _emptyIconId = emptyIconId;
            _responseProvider = responseProvider;

            // Only the first engine index configured for this bonus reel id is used, and an empty
            // index list makes First throw InvalidOperationException.
            ReelEngineIndex = switchConfig.GetModeEngineIndexes(bonusReelId).First();
            // Lazy defers these lookups until a property is first read, so the multi-engine
            // collections only need to be populated by then, not at construction.
            _reelEngine = new System.Lazy<ReelEngine>(() => multiReelEngine.ReelEngines[ReelEngineIndex]);
            _slowSpinConfig = new System.Lazy<ISpinConfig>(() => multiGameConfig.GameConfigs[ReelEngineIndex].RegularSpinConfig);
            // Slow spins use the engine's regular spin config and fast spins use its free spin
            // config.
            _fastSpinConfig = new System.Lazy<ISpinConfig>(() => multiGameConfig.GameConfigs[ReelEngineIndex].FreeSpinConfig);
            _reelMapping = new System.Lazy<MultiEngineReelMapping>(() => multiEngineReelMapping.ReelMappings[ReelEngineIndex]);
        }

        public List<List<List<int>>> GetViewReels()
        {
            var reels = ReelMapping.ExtractSubViewReels(_responseProvider.Current.ViewReels);

            // Positions 0 and 2 of the first reel are overwritten with the empty icon, leaving
            // position 1 as it came from the response. The first reel must hold at least three
            // positions or this throws.
            reels[0][0] = _emptyIconId;
            reels[0][2] = _emptyIconId;
            // The single reel set is wrapped in an outer list to give the three-level shape the
            // return type declares.
            return new List<List<List<int>>>() { reels };
        }
    }
}
