/*
 * Indexes the per-bonus-reel providers by BonusReelId and forwards each request to one of them, so
 * callers can reach engines, configs, mappings and view reels by reel id alone.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    public class Slot356BonusReelEngineDoubleRsAggregationProvider
    {
        private readonly IDictionary<int, ISlot356BonusReelDoubleRsProvider> _providers;

        public Slot356BonusReelEngineDoubleRsAggregationProvider(params ISlot356BonusReelDoubleRsProvider[] providers)
        {
            // Two providers with the same BonusReelId make this constructor throw, and an unknown
            // reel id in any getter throws KeyNotFoundException.
            _providers = providers.ToDictionary(i => i.BonusReelId, i => i);
        }

        public int GetReelEngineIndex(int reelId) => _providers[reelId].ReelEngineIndex;
        public Core.ReelEngine GetReelEngine(int reelId) => _providers[reelId].ReelEngine;
        public ISpinConfig GetSlowSpinConfig(int reelId) => _providers[reelId].SlowSpinConfig;
        public ISpinConfig GetFastSpinConfig(int reelId) => _providers[reelId].FastSpinConfig;
        public TelmeRia.Slot.MultiEngine.MultiEngineReelMapping GetReelMapping(int reelId) => _providers[reelId].ReelMapping;
        public List<List<List<int>>> GetViewReels(int reelId) => _providers[reelId].GetViewReels();
    }
}
