/*
 * Supplies fake reels for each int index, one set for before a spin and one for free spins. It
 * builds on both base provider interfaces.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Shared.Slot.FakeReels;

namespace TelmeRia.Slot.Slot.Slot377.FakeReels
{
    public interface ISlot377MultiEngineFakeReelsProvider : IMultiEngineFakeReelsProvider, IFakeReelsProvider
    {
        public List<List<int>> GetFakeReelsBeforeSpin(int index);
        public List<List<int>> GetFakeReelsFreeSpins(int index);
    }
}
