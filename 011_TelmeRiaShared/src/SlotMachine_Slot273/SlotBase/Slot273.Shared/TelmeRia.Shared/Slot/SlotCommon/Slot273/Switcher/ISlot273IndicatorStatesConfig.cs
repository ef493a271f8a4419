/*
 * Gives the two state strings for activating and deactivating an indicator.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher
{
    public interface ISlot273IndicatorStatesConfig
    {
        string Activate { get; }
        string Deactivate { get; }
    }
}
