/*
 * Supplies the strips for fake spinning, choosing the free-spins set or the regular set by whether
 * the slot is currently in free spins. Each call builds a new outer list and copies each strip
 * with ToList, so the decorators in this document can edit the result in place without touching
 * the stored game configuration.
 */
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Core.BaseGame.Config;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot311.FakeReels
{
    public class Slot311FakeReelsProvider : IFakeReelsProvider
    {
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        
        public Slot311FakeReelsProvider(ISlotStateProvider slotStateProvider, IGameConfig gameConfig)
        {
            _slotStateProvider = slotStateProvider;
            _gameConfig = gameConfig;
        }

        public List<List<int>> GetFakeReels()
        {
            // The mode is checked on every call, so entering or leaving free spins takes effect on
            // the next request for reels.
            return _slotStateProvider.IsFreespins ? GetFakeReelsFreeSpins() : GetFakeReelsBaseGame();
        }

        private List<List<int>> GetFakeReelsFreeSpins()
        {
            return  _gameConfig.FreeSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
        }
        
        private List<List<int>> GetFakeReelsBaseGame()
        {
            return _gameConfig.RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
        }
    }
}
