/*
 * A single parameterless call that updates the fake reels; any inputs come from the
 * implementation.
 */
namespace TelmeRia.Shared.Slot.FakeReels
{
    public interface IFakeReelsController
    {
        void UpdateFakeReels();
    }
}
