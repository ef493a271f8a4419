/*
 * Reports whether any multiplier icons exist.
 */
namespace TelmeRia.Slot.Slot.Slot262.ReelMultiplier
{
    internal interface ISlot262ReelMultiplierMonitor
    {
        bool IsMultiplierIconsExist { get; }
    }
}
