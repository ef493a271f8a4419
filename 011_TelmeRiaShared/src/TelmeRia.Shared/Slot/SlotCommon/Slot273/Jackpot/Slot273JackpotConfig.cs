using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot
{
    /// <summary>The jackpots of slot 273: how long a jackpot value shift lasts, and the counting step.</summary>
    public class Slot273JackpotConfig : IJackpotConfig
    {
        public int JackpotShiftDuration { get; set; }

        public int JackpotCountingDelta { get; set; }
    }
}
