/*
 * Supplies fake reel strips from the game config, choosing the free spin or regular spin strips by
 * the current spin response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot384.FakeReels
{
    public class Slot384FakeReelsProvider : IFakeReelsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameConfig _gameConfig;
        private readonly IConfigReelsPreparer _multiConfigReelsPreparer;
        private readonly IGraphicsSlotParams _slotParams;

        public Slot384FakeReelsProvider(
            IResponseProvider<SpinResponse> responseProvider,
            IGameConfig gameConfig,
            IConfigReelsPreparer multiConfigReelsPreparer,
            IGraphicsSlotParams slotParams)
        {
            _responseProvider = responseProvider;
            _gameConfig = gameConfig;
            _multiConfigReelsPreparer = multiConfigReelsPreparer;
            _slotParams = slotParams;
        }

        /// <summary>
        /// Returns newly built lists, one per reel, on both paths.
        /// </summary>
        public List<List<int>> GetFakeReels()
        {
            return GetDefaultFakeReels();
        }
        private List<List<int>> GetDefaultFakeReels()
        {
            // A null response makes CurrentFreeSpins > 0 evaluate false, so the base game strips
            // are used until a response with free spins left arrives.
            return _responseProvider.Current?.CurrentFreeSpins > 0
                ? GetFakeReelsFreeSpins()
                : GetFakeReelsBaseGame();
        }
        
        /// <summary>
        /// Each reel is copied with ToList, so callers such as the fake reels controller can
        /// overwrite icons without touching the config strips.
        /// </summary>
        private List<List<int>> GetFakeReelsFreeSpins()
        {
            return _gameConfig.FreeSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
        }

        private List<List<int>> GetFakeReelsBaseGame()
        {
            return _gameConfig.RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
        }
    }
}
