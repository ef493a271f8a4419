/*
 * Default anticipation settings for slot 369, which Slot369Config falls back to when its JSON
 * lacks them; every property is settable so loaded values can replace them.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot369.Config
{
    public class Slot369AnticipationConfig : IAnticipationConfig
    {
        public int SpinSpeed { get; set; } = 20;

        public int Duration { get; set; } = 2000;

        public int AccelerationDuration { get; set; } = 1200;

        /// <summary>
        /// Icons whose landing starts the anticipation of the next reels (the scatter).
        /// </summary>
        public int[] AnticipationIcons { get; set; } = { 1 };

        /// <summary>
        /// Counts of 2 to 5 icons and reel indexes 0 to 4 bound the calculator.
        /// </summary>
        public AnticipationCalculatorConfig CalculatorConfig { get; set; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range { Min = 2, Max = 5 },
            ReelIndexLimit = new Range { Min = 0, Max = 4 },
        };
    }
}
