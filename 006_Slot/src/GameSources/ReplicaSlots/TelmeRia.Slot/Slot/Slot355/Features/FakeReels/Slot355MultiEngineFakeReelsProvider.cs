/*
 * Supplies fake reel strips for each engine from the multi-game config. It picks the free-spin
 * strips or the regular-spin strips by whether the slot is currently in free spins.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot355.Features.FakeReels
{
    public class Slot355MultiEngineFakeReelsProvider : IMultiEngineFakeReelsProvider
    {
        private readonly IMultiGameConfig _multiGameConfigs;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot355MultiEngineFakeReelsProvider(ISlotStateProvider slotStateProvider, IMultiGameConfig multiGameConfigs)
        {
            _slotStateProvider = slotStateProvider;
            _multiGameConfigs = multiGameConfigs;
        }
        
        /// <summary>
        /// Without an index, engine 0's config is used.
        /// </summary>
        public List<List<int>> GetFakeReels() => GetFakeReels(0);

        public List<List<int>> GetFakeReels(int index) => 
            _slotStateProvider.IsFreespins ? GetFakeReelsFreeSpins(index) : GetFakeReelsBaseGame(index);

        /// <summary>
        /// Each inner list is copied with ToList, so callers such as the fake reels controller can
        /// overwrite placeholder cells without changing the config's strips.
        /// </summary>
        private List<List<int>> GetFakeReelsFreeSpins(int index) => 
            _multiGameConfigs.GameConfigs[index].FreeSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
        
        private List<List<int>> GetFakeReelsBaseGame(int index) => 
            _multiGameConfigs.GameConfigs[index].RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
    }
}
