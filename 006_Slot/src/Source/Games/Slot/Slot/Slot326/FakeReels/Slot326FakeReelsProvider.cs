/*
 * Picks the reel strips shown while reels spin, based on the current spin response. During
 * re-spins it returns a per-stage list from BaseConfig.ReSpinsFakeReels. During free spins it
 * returns the free-spin config's spun reels, and otherwise the regular ones.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot326.Config;

namespace TelmeRia.Slot.Slot.Slot326.FakeReels
{
    public class Slot326FakeReelsProvider : IFakeReelsProvider
    {
        protected readonly ISlot326BaseConfig BaseConfig;
        protected readonly IResponseProvider<SpinResponse> ResponseProvider;
        private readonly IGameConfig _gameConfig;
        private readonly Slot326ReSpinsConfig _reSpinsConfig;

        public Slot326FakeReelsProvider(ISlot326BaseConfig baseConfig, 
                                        IResponseProvider<SpinResponse> responseProvider, 
                                        IGameConfig gameConfig, Slot326ReSpinsConfig reSpinsConfig)
        {
            BaseConfig = baseConfig;
            ResponseProvider = responseProvider;
            _gameConfig = gameConfig;
            _reSpinsConfig = reSpinsConfig;
        }

        public virtual List<List<int>> GetFakeReels()
        {
            // Caps the stage at ReSpinsMaxDoublePrizedBoards: stage 1 stays 1, and stage 5 becomes
            // 2. With no current response, the lifted comparison is false, so the cap is used.
            var gameStage = ResponseProvider.Current?.GameStage < _reSpinsConfig.ReSpinsMaxDoublePrizedBoards
                ? ResponseProvider.Current.GameStage
                : _reSpinsConfig.ReSpinsMaxDoublePrizedBoards;

            // A null response or a zero re-spin count falls through to the default reels.
            if (ResponseProvider.Current?.ReSpinCount > 0)
            {
                var key = gameStage.ToString();

                // Returns the stored list itself, not a copy. A stage with no entry, for example
                // "1" missing, throws KeyNotFoundException.
                return BaseConfig.ReSpinsFakeReels[key];
            }

            return GetDefaultFakeReels();
        }

        protected List<List<int>> GetDefaultFakeReels()
        {
            // A null response counts as not in free spins, so base-game reels are returned.
            if (ResponseProvider.Current?.CurrentFreeSpins > 0)
            {
                return GetFakeReelsFreeSpins();
            }

            return GetFakeReelsBaseGame();
        }

        private List<List<int>> GetFakeReelsFreeSpins()
        {
            // Copies each reel into a new list, so callers can change the result without altering
            // the game config.
            return _gameConfig.FreeSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
        }

        private List<List<int>> GetFakeReelsBaseGame()
        {
            return _gameConfig.RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
        }
    }
}
