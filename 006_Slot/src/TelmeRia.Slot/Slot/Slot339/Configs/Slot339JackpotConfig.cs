/*
 * Holds the jackpot timing values, with defaults of 250 and 300 for its two properties.
 */
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot339.Configs
{
    public class Slot339JackpotConfig : IJackpotConfig
    {
        public int JackpotShiftDuration { get; set; } = 250;
        
        public int JackpotCountingDelta { get; set; } = 300;
    }
}
