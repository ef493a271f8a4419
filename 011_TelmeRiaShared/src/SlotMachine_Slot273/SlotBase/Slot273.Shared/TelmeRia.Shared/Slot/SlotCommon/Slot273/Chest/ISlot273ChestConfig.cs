/*
 * Extends the shared chest config with settable values for the reel shadow name, the fly sound
 * name and the delay before reset.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Chest
{
    public interface ISlot273ChestConfig : TelmeRia.Slot.SlotCommon.Slot237.ISlot237ChestConfig
    {
        string ReelShadowName { get; set; }
        string FlySoundName { get; set; }
        int DelayBeforeReset { get; set; }
    }
}
