/*
 * Extends the shared fake reels provider with fake reels for before a spin, given as nested int
 * lists.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels;

namespace TelmeRia.Slot.Slot.Slot383.FakeReels
{
    public interface ISlot383FakeReelsProvider : IFakeReelsProvider
    {
        public List<List<int>> GetFakeReelsBeforeSpin();
    }
}
