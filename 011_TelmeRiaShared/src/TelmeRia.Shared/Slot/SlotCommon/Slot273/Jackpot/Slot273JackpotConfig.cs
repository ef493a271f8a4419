using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot
{
    /// <summary>How the jackpots of slot 273 count up: the time between shifts (ms) and the step.</summary>
    public class Slot273JackpotConfig : IJackpotConfig
    {
        public int JackpotShiftDuration { get; set; }
        public int JackpotCountingDelta { get; set; }
    }
}
