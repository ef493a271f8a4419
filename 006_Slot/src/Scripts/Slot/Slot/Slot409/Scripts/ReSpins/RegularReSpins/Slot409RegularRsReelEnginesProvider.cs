/*
 * Resolves which reel engines and view reels belong to the respins slot mode. The switcher config
 * gives the mode's engine indexes. Those indexes pick engines out of the multi reel engine, and
 * they pick the per-engine reel mappings used to split the current response's view reels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.RegularReSpins
{
    public class Slot409RegularRsReelEnginesProvider
    {
        private readonly ISlotSwitcherEngineConfig _switcherConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineReelMapping _reelMapping;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Engines are looked up on the first ReelEngines access and cached after that, while
        /// ViewReels is rebuilt from the current response on every read.
        /// </summary>
        private readonly Lazy<IList<IReelEngine>> _reelEngines;

        public int ReSpinsSlotMode { get; }
        public IList<IReelEngine> ReelEngines => _reelEngines.Value;
        public List<List<List<int>>> ViewReels => GetViewReels();

        public Slot409RegularRsReelEnginesProvider(
            int reSpinsSlotMode, 
            ISlotSwitcherEngineConfig switcherConfig, 
            IMultiReelEngine multiReelEngine, 
            IMultiEngineReelMapping reelMapping,
            IResponseProvider<SpinResponse> responseProvider)
        {
            ReSpinsSlotMode = reSpinsSlotMode;
            _switcherConfig = switcherConfig;
            _multiReelEngine = multiReelEngine;
            _reelMapping = reelMapping;
            _responseProvider = responseProvider;
            _reelEngines = new Lazy<IList<IReelEngine>>(GetReelEngines);
        }

        /// <summary>
        /// Cast throws if a selected engine does not implement IReelEngine.
        /// </summary>
        private IList<IReelEngine> GetReelEngines() => _multiReelEngine.ReelEngines
            .GetItemsByIndex(_switcherConfig.GetModeEngineIndexes(ReSpinsSlotMode))
            .Cast<IReelEngine>().ToList();

        /// <summary>
        /// One entry per engine index, in the order the config returns them. With indexes 0 and 1,
        /// the result holds two grids, each cut from the same response ViewReels by that index's
        /// mapping.
        /// </summary>
        private List<List<List<int>>> GetViewReels() => _switcherConfig.GetModeEngineIndexes(ReSpinsSlotMode)
            .Select(x => ExtractViewReelsForEngine(_responseProvider.Current, x)).ToList();

        private List<List<int>> ExtractViewReelsForEngine(SpinResponse response, int engineIndex) => _reelMapping.ReelMappings[engineIndex].ExtractSubViewReels(response.ViewReels);
    }
}
