/*
 * Two int delays for the scatter popup, one for closing it and one for showing unselected items.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot262.Config
{
    public interface ISlot262ScatterConfig
    {
        int ScatterPopupCloseDelay { get; }
        int ScatterPopupShowUnselectedItemDelay { get; }
    }
}
