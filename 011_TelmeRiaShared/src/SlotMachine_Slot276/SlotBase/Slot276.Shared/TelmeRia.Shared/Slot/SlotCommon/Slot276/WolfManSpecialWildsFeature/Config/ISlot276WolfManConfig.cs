/*
 * One delay value between successive multipliers.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot276
{
    public interface ISlot276WolfManConfig
    {
        int DelayBetweenMultipliers { get; }
    }
}
