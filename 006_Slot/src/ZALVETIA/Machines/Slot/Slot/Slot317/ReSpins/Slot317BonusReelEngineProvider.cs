/*
 * Gives access to the bonus reel for the giant-reel respin mode and builds its view from the
 * current spin response. The engine index is fixed at construction as the first engine index
 * configured for that mode. The reel engine, both spin configs and the reel mapping are resolved
 * by that index lazily on first access. ViewReels extracts the engine's part of the full response
 * view, replaces two cells with the empty icon, and wraps the result as a single-engine view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins
{
    internal class Slot317BonusReelEngineProvider
    {
        private readonly int _emptyIconId;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly Lazy<ReelEngine> _reelEngine;
        private readonly Lazy<ISpinConfig> _slowSpinConfig;
        private readonly Lazy<ISpinConfig> _fastSpinConfig;
        private readonly Lazy<MultiEngineReelMapping> _reelMapping;

        public int ReelEngineIndex { get; }

        public ReelEngine ReelEngine => _reelEngine.Value;
        public ISpinConfig SlowSpinConfig => _slowSpinConfig.Value;
        public ISpinConfig FastSpinConfig => _fastSpinConfig.Value;
        public MultiEngineReelMapping ReelMapping => _reelMapping.Value;

        /// <summary>
        /// Each read calls GetViewReels and builds a new list from the current response, so callers
        /// should keep one result per evaluation.
        /// </summary>
        public List<List<List<int>>> ViewReels => GetViewReels();

        public Slot317BonusReelEngineProvider(
            int emptyIconId,
            int respinGiantReelSlotMode,
            ISlotSwitcherEngineConfig switchConfig,
            IMultiReelEngine multiReelEngine,
            IMultiGameConfig multiGameConfig,
            IMultiEngineReelMapping multiEngineReelMapping,
            IResponseProvider<SpinResponse> responseProvider
        )
        {
            _emptyIconId = emptyIconId;
            _responseProvider = responseProvider;

            var deSpinsMode = respinGiantReelSlotMode;
            // First throws if the mode has no engine indexes; when there are several, only the
            // first is used.
            ReelEngineIndex = switchConfig.GetModeEngineIndexes(deSpinsMode).First();

            _reelEngine = new Lazy<ReelEngine>(
                () => multiReelEngine.ReelEngines[ReelEngineIndex]
            );

            // The slow config comes from the game config's RegularSpinConfig and the fast config
            // from its FreeSpinConfig, both at the same index.
            _slowSpinConfig = new Lazy<ISpinConfig>(
                () => multiGameConfig.GameConfigs[ReelEngineIndex].RegularSpinConfig
            );

            _fastSpinConfig = new Lazy<ISpinConfig>(
                () => multiGameConfig.GameConfigs[ReelEngineIndex].FreeSpinConfig
            );

            _reelMapping = new Lazy<MultiEngineReelMapping>(
                () => multiEngineReelMapping.ReelMappings[ReelEngineIndex]
            );
        }

        private List<List<List<int>>> GetViewReels()
        {
            var deSpinsViewReels = ReelMapping.ExtractSubViewReels(
                _responseProvider.Current.ViewReels
            );

            // Cells [0][0] and [0][2] are forced to the empty icon, so only the remaining cells of
            // the first reel, such as [0][1], can give icons to the extractors. The first reel
            // must have at least three positions, or this indexing throws.
            deSpinsViewReels[0][0] = _emptyIconId;
            deSpinsViewReels[0][2] = _emptyIconId;
            return new List<List<List<int>>> { deSpinsViewReels };
        }
    }
}
