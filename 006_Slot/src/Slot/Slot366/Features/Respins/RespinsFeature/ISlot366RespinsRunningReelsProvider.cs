/*
 * Returns indexes of running reels for an engine, when starting or not.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Respins
{
    public interface ISlot366RespinsRunningReelsProvider
    {
        int[] GetRunningReels(
            int engineIndex,
            bool starting
        );
    }
}
