/*
 * Supplies fake free-spin reel strips from config, picked either by the swap-icons feature's
 * current progress id or by an id given by the caller. Both paths index the same FakeFreeSpinReels
 * collection, so the id must be valid for it.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot270.SwapIconsFeature;

namespace TelmeRia.Slot.Slot.Slot270
{
    public class Slot270FakeReelsProvider : IFakeReelsProvider
    {
        private readonly Slot270FakeReelsConfig _fakeReelsConfig;
        private readonly Slot270SwapIconsFeatureDataProvider _swapDataProvider;

        public Slot270FakeReelsProvider(Slot270FakeReelsConfig fakeReelsConfig, Slot270SwapIconsFeatureDataProvider swapDataProvider)
        {
            _fakeReelsConfig = fakeReelsConfig;
            _swapDataProvider = swapDataProvider;
        }
        
        public List<List<int>> GetFakeReels()
        {
            // The out value from the progress lookup is thrown away; only the returned id chooses
            // the strips.
            var fakId = _swapDataProvider.GetCurrentProgressId(out _);
            var fakeReels = _fakeReelsConfig.FakeFreeSpinReels[fakId]; 
            return fakeReels;
        }

        /// <summary>
        /// The manual path, used by the multi-engine fake reels controller's ManualUpdateFakeReels.
        /// </summary>
        public List<List<int>> GetManualFakeReels(int id)
        {
            return _fakeReelsConfig.FakeFreeSpinReels[id];
        }
    }
}
