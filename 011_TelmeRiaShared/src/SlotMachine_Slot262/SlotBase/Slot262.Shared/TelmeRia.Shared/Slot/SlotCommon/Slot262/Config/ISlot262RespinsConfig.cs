/*
 * Four int settings for respins: a force-finish multiplier and delays for the counter update, the
 * retrigger and the win update.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot262.Config
{
    public interface ISlot262RespinsConfig
    {
        int ForceFinishMultiplier { get; }
        int RespinCounterUpdateDelay { get; }
        int RespinRetriggerDelay { get; }
        int DelayBeforeWinUpdate { get; }
    }
}
