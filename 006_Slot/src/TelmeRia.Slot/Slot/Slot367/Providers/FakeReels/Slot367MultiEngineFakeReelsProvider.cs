/*
 * Supplies fake reel strips chosen by the state of the current spin response. Reels for the respin
 * mode are used while respins remain, then the free-spin config while free spins remain, and
 * otherwise the base-game config of the first game. The indexed overload always reads base-game
 * reels of the given game config. Config-based results are built with ToList, so callers get new
 * lists rather than the config's own collections.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;

namespace TelmeRia.Slot.Slot.Slot367.Providers.FakeReels
{
    public class Slot367MultiEngineFakeReelsProvider : IMultiEngineFakeReelsProvider, IFakeReelsProvider
    {
        private readonly IMultiGameConfig _multiGameConfigs;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IRespinsFakeReelsConfig _respinFakeReelsConfig;
        private readonly SlotCommon.IConfigReelsPreparer _multiConfigReelsPreparer;
        private readonly SlotCommon.IGraphicsSlotParams _slotParams;

        public Slot367MultiEngineFakeReelsProvider(
            IMultiGameConfig multiGameConfigs,
            IResponseProvider<SpinResponse> responseProvider,
            IRespinsFakeReelsConfig respinFakeReelsConfig,
            SlotCommon.IGraphicsSlotParams slotParams,
            SlotCommon.IConfigReelsPreparer multiConfigReelsPreparer)
        {
            _multiGameConfigs = multiGameConfigs;
            _responseProvider = responseProvider;
            _respinFakeReelsConfig = respinFakeReelsConfig;
            _slotParams = slotParams;
            _multiConfigReelsPreparer = multiConfigReelsPreparer;
        }

        public List<List<int>> GetFakeReels()
        {
            // Respins take precedence over free spins. With no current response, the
            // null-conditional comparison is false and the default reels are used.
            if (_responseProvider.Current?.ReSpinCount > 0)
                return GetFakeReelsReSpins();

            return GetDefaultFakeReels();
        }

        public List<List<int>> GetFakeReels(int index)
        {
            return GetFakeReelsBaseGame(index);
        }

        private List<List<int>> GetFakeReelsBaseGame(int index)
        {
            // The index must be within GameConfigs, or the indexer throws.
            return _multiGameConfigs.GameConfigs[index]
                .RegularSpinConfig
                .SpinedReels
                .Select(l => l.ToList())
                .ToList();
        }

        private List<List<int>> GetDefaultFakeReels()
        {
            // Both free spins and the base game read from the first game config.
            const int freeSpinFakeReelsIndex = 0;
            const int baseGameFakeReelsIndex = 0;
            if (_responseProvider.Current?.CurrentFreeSpins > 0)
                return GetFakeReelsFreeSpins(freeSpinFakeReelsIndex);

            return GetFakeReelsBaseGame(baseGameFakeReelsIndex);
        }

        private List<List<int>> GetFakeReelsFreeSpins(int index)
        {
            return _multiGameConfigs.GameConfigs[index]
                .FreeSpinConfig
                .SpinedReels
                .Select(l => l.ToList())
                .ToList();
        }

        private List<List<int>> GetFakeReelsReSpins()
        {
            // ReSpinModeId selects the reel set; it is safe to dereference Current here because
            // this path runs only after ReSpinCount > 0. The strips are converted to arrays and
            // passed with the slot params to the preparer, whose result is returned as is.
            var reelFake = _respinFakeReelsConfig
                .ReSpinsFakeReels[_responseProvider.Current.ReSpinModeId]
                .Select(l => l.ToArray())
                .ToArray();
            return _multiConfigReelsPreparer.PrepareReels(reelFake, _slotParams);
        }
    }
}
