/*
 * Supplies two int settings: a digits buffer size and a shift duration.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Common
{
    public interface IJackpotCommonCountingConfig
    {
        int JackpotDigitsBufferSize { get; }

        int JackpotShiftDuration { get; }
    }
}
