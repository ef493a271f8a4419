/*
 * Sets the initial reels for one engine index and cleans the table.
 */
namespace TelmeRia.Slot.Slot.Slot379.Features.ViewReels
{
    public interface ISlot379ViewReelsSetter
    {
        public void SetInitialReels(int engineIndex);
        public void CleanTable();
    }
}
