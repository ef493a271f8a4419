/*
 * Supplies fake reel strips for one game engine from that engine's game config. It uses the free
 * spin config while the slot is in free spins and the regular spin config otherwise. The
 * parameterless overload uses engine 0.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot379.Features.FakeReels
{
    public class Slot379MultiEngineFakeReelsProvider : IMultiEngineFakeReelsProvider
    {
        private readonly IMultiGameConfig _multiGameConfigs;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot379MultiEngineFakeReelsProvider(ISlotStateProvider slotStateProvider,
            IMultiGameConfig multiGameConfigs)
        {
            _slotStateProvider = slotStateProvider;
            _multiGameConfigs = multiGameConfigs;
        }

        public List<List<int>> GetFakeReels()
        {
            return GetFakeReels(0);
        }

        public List<List<int>> GetFakeReels(int index)
        {
            if (!_slotStateProvider.IsFreespins)
                return GetFakeReelsBaseGame(index);

            return GetFakeReelsFreeSpins(index);
        }

        private List<List<int>> GetFakeReelsFreeSpins(int index)
        {
            // Each inner sequence is copied into a new list, so callers can change the result
            // without touching the config's reels.
            return _multiGameConfigs.GameConfigs[index].FreeSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
        }

        private List<List<int>> GetFakeReelsBaseGame(int index)
        {
            return _multiGameConfigs.GameConfigs[index].RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
        }
    }
}
