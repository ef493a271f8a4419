/*
 * Sets anticipation limits and timings for the slot's reels.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot355.Configs
{
    public class Slot355AnticipationConfig : IAnticipationConfig
    {
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; } = 
            new AnticipationCalculatorConfig 
            {
                IconCountLimit = new Range(5, 25),
                ReelIndexLimit = new Range(0, 4)
            };
        
        public int SpinSpeed => 100;
        public int Duration => 1000;
        public int AccelerationDuration => 100;

        /// <summary>
        /// A plain field kept outside the calculator config.
        /// </summary>
        public int AnticipationReelStart = 1;
    }
}
