using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins
{
    /// <summary>
    /// The view reels of one engine of slot 280, cut out of the response's view reels by the engine's reel mapping.
    /// </summary>
    internal class Slot280ViewReelsExtractor
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineReelMapping _reelMapping;

        public Slot280ViewReelsExtractor(IMultiReelEngine multiReelEngine, IMultiEngineReelMapping reelMapping)
        {
            _multiReelEngine = multiReelEngine;
            _reelMapping = reelMapping;
        }

        /// <summary>The view reels of the active engine.</summary>
        public List<List<int>> ExtractViewReels(SpinResponse response)
        {
            var engineIndex = _multiReelEngine.ReelEngines.ToList().FindIndex(x => x.Active);
            return ExtractViewReelsForEngine(response, engineIndex);
        }

        public List<List<int>> ExtractViewReelsForEngine(SpinResponse response, int engineIndex)
        {
            return _reelMapping.ReelMappings[engineIndex].ExtractSubViewReels(response.ViewReels);
        }
    }
}
