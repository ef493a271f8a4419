/*
 * One delay value applied after the hunter has fired.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot276
{
    public interface ISlot276HunterConfig
    {
        int DelayAfterHunterFired { get; }
    }
}
