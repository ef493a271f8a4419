/*
 * Updates the fake reels before a spin and takes no arguments.
 */
namespace TelmeRia.Slot.Slot.Slot383.FakeReels
{
    public interface ISlot383FakeReelsController
    {
        public void UpdateFakeReelsBeforeSpin();
    }
}
