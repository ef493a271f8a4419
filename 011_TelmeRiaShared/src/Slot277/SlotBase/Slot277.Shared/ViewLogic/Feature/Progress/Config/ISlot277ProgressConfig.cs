/*
 * Adds three read-only settings to the chest config it extends: a delay before the fly object
 * hides, a hat animation iteration duration and a progress holder name.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Progress
{
    public interface ISlot277ProgressConfig : TelmeRia.Slot.SlotCommon.Slot237.ISlot237ChestConfig
    {
        int DelayFlyObjectHide { get; }
        int HatAnimationIterationDuration { get; }
        string ProgressHolderName { get; }
    }
}
