/*
 * Declares a single synchronous call that refreshes the fake reels before a spin.
 */
namespace TelmeRia.Slot.Slot.Slot384.FakeReels
{
	public interface ISlot384FakeReelsController
	{
		void UpdateFakeReelsBeforeSpin();
	}
}
