/*
 * Counting settings; FakeCountingJackpotItemController waits JackpotShiftDuration within each
 * counting step.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Common
{
    public class JackpotCommonCountingConfig : IJackpotCommonCountingConfig
    {
        public int JackpotDigitsBufferSize { get; set; }
        public int JackpotShiftDuration { get; set; }
    }
}
