/*
 * Gives the reel engines and view reels for one slot mode out of a multi-engine setup. The
 * switcher config supplies the engine indexes of the mode. Engines are picked from the multi reel
 * engine once, on first access, while view reels are cut out of the current spin response on every
 * access through each engine's reel mapping. For example, if the indexes are 0 and 2, ViewReels
 * holds two entries: one built through mapping 0 and one through mapping 2.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne.Ext;
using System;
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotMode
{
    internal class DefaultModeEnginesProvider : ISlotModeEnginesProvider
    {
        private readonly ISlotSwitcherEngineConfig _switcherConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineReelMapping _reelMapping;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        // set in initialisation lazily because some of dependency owner in initialization stage on the run environment stage
        private readonly Lazy<IList<IReelEngine>> _reelEngines;
        public int SlotMode { get; }
        /// <summary>
        /// The first read fixes the engine list. Because of Lazy's default mode, an exception
        /// thrown by GetReelEngines is cached and thrown again on later reads.
        /// </summary>
        public IList<IReelEngine> ReelEngines => _reelEngines.Value;
        /// <summary>
        /// Not cached: each read uses the response that is current at that moment.
        /// </summary>
        public List<List<List<int>>> ViewReels => GetViewReels();

        public DefaultModeEnginesProvider(
            int reSpinsSlotMode,
            ISlotSwitcherEngineConfig switcherConfig,
            IMultiReelEngine multiReelEngine,
            IMultiEngineReelMapping reelMapping,
            IResponseProvider<SpinResponse> responseProvider)
        {
            SlotMode = reSpinsSlotMode;
            _switcherConfig = switcherConfig;
            _multiReelEngine = multiReelEngine;
            _reelMapping = reelMapping;
            _responseProvider = responseProvider;
            _reelEngines = new Lazy<IList<IReelEngine>>(GetReelEngines);
        }

        private IList<IReelEngine> GetReelEngines()
        {
            // Cast<IReelEngine> throws InvalidCastException during ToList if a selected engine is
            // not an IReelEngine.
            return _multiReelEngine.ReelEngines
                .GetItemsByIndex(_switcherConfig.GetModeEngineIndexes(SlotMode))
                .Cast<IReelEngine>()
                .ToList();
        }

        private List<List<List<int>>> GetViewReels()
        {
            return _switcherConfig.GetModeEngineIndexes(SlotMode)
                .Select(x => ExtractViewReelsForEngine(_responseProvider.Current, x))
                .ToList();
        }

        private List<List<int>> ExtractViewReelsForEngine(SpinResponse response, int engineIndex)
        {
            // Each engine index selects its own mapping, which cuts that engine's part out of the
            // full ViewReels of the response.
            return _reelMapping.ReelMappings[engineIndex].ExtractSubViewReels(response.ViewReels);
        }
    }
}
