/*
 * Fake counting settings: the largest counted range, the amount added per step, and an extra
 * per-step delay.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Fake
{
    public class JackpotFakeCountingConfig : IJackpotFakeCountingConfig
    {
        public int CountingDelta { get; set; }
        public int CountingStepAmount { get; set; }
        public int CountingStepDelays { get; set; }
    }
}
