/*
 * Supplies fixed anticipation settings: calculator limits on icon count and reel index, and timing
 * values for the anticipation spin.
 */
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot377.Configs
{
    public class Slot377AnticipationConfig
    {
        /// <summary>
        /// Each Range is constructed with zeros, and the initializer then sets Min and Max, giving
        /// icon count 2 to 9 and reel index 1 to 3.
        /// </summary>
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; private set; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range(0, 0)
            {
                Min = 2,
                Max = 9
            },
            ReelIndexLimit = new Range(0, 0)
            {
                Min = 1,
                Max = 3
            }
        };

        public IAnticipationConfig AnticipationConfiguration { get; private set; } = new AnticipationConfig
        {
            AccelerationDuration = 1200,
            Duration = 2000,
            SpinSpeed = 20
        };
    }
}
