/*
 * Supplies fake reel strips for respins that match the current paytable level, taken from the fake
 * reels config.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot290.Config.FakeReels;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.FakeReels
{
    public class Slot290ReSpinsFakeReelsProvider : IFakeReelsProvider
    {
        private readonly Slot290PaytableStateHolder _paytableStateHolder;

        private readonly Slot290FakeReelsConfig _fakeReelsConfig;

        public Slot290ReSpinsFakeReelsProvider(Slot290PaytableStateHolder paytableStateHolder, Slot290FakeReelsConfig fakeReelsConfig)
        {
            _paytableStateHolder = paytableStateHolder;
            _fakeReelsConfig = fakeReelsConfig;
        }

        public List<List<int>> GetFakeReels()
        {
            Slot290PaytableState currentState = _paytableStateHolder.GetLast();
            // With no stored paytable state the level falls back to 0; if several models share a
            // level, the first one wins.
            Slot290FakeReelsModel fakeReelsConfig = _fakeReelsConfig.FakeReelsConfigs.FirstOrDefault(f => f.Level == (currentState?.Level ?? 0));

            // A missing model or a null FakeReels gives an empty list rather than null, so callers
            // can iterate without checks.
            return fakeReelsConfig?.FakeReels?.Transpose() ?? new List<List<int>>();
        }
    }
}
