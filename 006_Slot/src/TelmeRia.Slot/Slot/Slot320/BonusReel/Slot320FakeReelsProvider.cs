/*
 * Supplies fake reels for the respin bonus reel: it picks the fake-reel strip configured for the
 * held BonusReelState, wraps it as one column and transposes it with ViewReelsExtensions.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot320.Configs;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel
{
    public class Slot320FakeReelsProvider : IFakeReelsProvider
    {
        private readonly Slot320BonusStateHolder _stateHolder;
        private readonly ISlot320RespinsConfig _reSpinsConfig;

        public Slot320FakeReelsProvider(Slot320BonusStateHolder stateHolder, ISlot320RespinsConfig reSpinsConfig)
        {
            _stateHolder = stateHolder;
            _reSpinsConfig = reSpinsConfig;
        }

        public List<List<int>> GetFakeReels()
        {
            var state = _stateHolder.GetState();
            // The held state must be set, and its value must index a valid entry of
            // ReSpinsFakeReels.
            var reels = _reSpinsConfig.ReSpinsFakeReels[state.BonusReelState];
            return ViewReelsExtensions.Transpose(new List<List<int>> { reels });
        }
    }
}
