/*
 * Updates the fake reels before a spin and sets the fake reels for free spins.
 */
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;

namespace TelmeRia.Slot.Slot.Slot377.FakeReels
{
    public interface ISlot377MultiEngineFakeReelsController
    {
        public void UpdateFakeReelsBeforeSpin();
        public void SetFreeSpinFakeReels();
    }
}
