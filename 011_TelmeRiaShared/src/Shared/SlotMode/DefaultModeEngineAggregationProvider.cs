/*
 * Looks up per-mode reel engines and view reels among several mode providers, keyed by each
 * provider's SlotMode.
 */
using TelmeRia.Core;
using System.Linq;
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotMode
{
    internal class DefaultModeEngineAggregationProvider
    {
        private readonly Dictionary<int, ISlotModeEnginesProvider> _providers;

        public DefaultModeEngineAggregationProvider(params ISlotModeEnginesProvider[] providers) 
        {
            // ToDictionary throws if two providers report the same SlotMode.
            _providers = providers.ToDictionary(i => i.SlotMode, i => i);
        }

        public IList<IReelEngine> RsReelEngines(int rsSlotId)
        {
            // The id is used as a SlotMode key. An id with no provider throws
            // KeyNotFoundException.
            return _providers[rsSlotId].ReelEngines;
        }

        public List<List<List<int>>> GetViewReels(int rsSlotId)
        {
            return _providers[rsSlotId].ViewReels;
        }
    }
}
