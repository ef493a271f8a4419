/*
 * Default anticipation settings for slot 379. Each range is built as Range(0, 0) and then set by
 * the initializer: icon counts 2 to 5 and reel indexes 0 to 4, which covers all five reels of the
 * params config. Both duration values are 3000 and the spin speed is 130.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot379.Configs
{
    public class Slot379AnticipationConfig
    {
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; private set; } = new()
        {
            IconCountLimit = new Range(0, 0) { Max = 5, Min = 2 },
            ReelIndexLimit = new Range(0, 0) { Max = 4, Min = 0 }
        };
        
        public IAnticipationConfig AnticipationConfiguration { get; private set; } = new AnticipationConfig
        {
            AccelerationDuration = 3000,
            Duration = 3000,
            SpinSpeed = 130
        };

        public Point AlwaysEmptyPosition { get; private set; } = new Point(2, 4);
    }
}
