/*
 * Sets the Slot366 view reels for a given engine index.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.ViewReels
{
    public interface ISlot366ViewReelsSetter
    {
        void SetViewReels(int engineIndex);
    }
}
