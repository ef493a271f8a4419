/*
 * Supplies the single integer ReelStopDelay setting.
 */
namespace TelmeRia.Slot.Slot.Slot288.Config.Reel
{
    public interface ISlot288ReelConfig
    {
        int ReelStopDelay { get; }
    }
}
