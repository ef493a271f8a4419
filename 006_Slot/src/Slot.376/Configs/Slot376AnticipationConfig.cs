/*
 * Slot 376's anticipation timing and speed, plus the ranges its calculator works within.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot376.Configs
{
    public class Slot376AnticipationConfig
    {
        public IAnticipationConfig AnticipationConfiguration { get; private set; } = new AnticipationConfig()
        {
            AccelerationDuration = 1200,
            Duration = 2000,
            SpinSpeed = 20,
        };

        /// <summary>
        /// Each Range(0, 0) gets its Min and Max from the initializer, so the limits in effect are
        /// 2 to 13 icons and reels 1 to 3.
        /// </summary>
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; private set; } = new AnticipationCalculatorConfig()
        {
            IconCountLimit = new Range(0, 0)
            {
                Min = 2,
                Max = 13
            },
            ReelIndexLimit = new Range(0, 0)
            {
                Min = 1,
                Max = 3
            }
        };
    }
}
