/*
 * Two integer settings for jackpot shift duration and counting delta.
 */
namespace TelmeRia.Slot.SlotCommon.Slot125.Config;

public interface IJackpotConfig
{
    public int JackpotShiftDuration { get; }
    public int JackpotCountingDelta { get; }
}
