/*
 * Returns an engine's spun reels from the multi-game config as new lists, so callers can edit them
 * without changing the config.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;

namespace TelmeRia.Slot.Slot.Slot361.FakeReels
{
    public class Slot361MultiEngineFakeReelsProvider : IMultiEngineFakeReelsProvider
    {
        private readonly IMultiGameConfig _multiGameConfigs;
        public Slot361MultiEngineFakeReelsProvider(IMultiGameConfig multiGameConfigs)
        {
            _multiGameConfigs = multiGameConfigs;
        }
        public List<List<int>> GetFakeReels()
        {
            // With no index given, engine 0 is used.
            return GetFakeReels(0);
        }

        public List<List<int>> GetFakeReels(int index)
        {
            return GetFakeReelsBaseGame(index);
        }

        private List<List<int>> GetFakeReelsBaseGame(int index)
        {
            // Each inner reel is copied with ToList. This lets the mystery-icon controller
            // overwrite icons in place without touching the config.
            return _multiGameConfigs.GameConfigs[index].RegularSpinConfig.SpinedReels.Select(l => l.ToList())
                .ToList();
        }
    }
}
