/*
 * Holds this slot's fixed anticipation settings: calculator limits of 5 to 15 for icon count and 0
 * to 4 for reel index, plus timing of 100 for acceleration, 3000 for duration and 230 for spin
 * speed.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot401.Configs
{
    public class Slot401AnticipationConfig
    {
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; private set; } =
            new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range { Min = 5, Max = 15 },
                ReelIndexLimit = new Range { Min = 0, Max = 4 }
            };

        public IAnticipationConfig AnticipationConfiguration { get; private set; } = new AnticipationConfig
        {
            AccelerationDuration = 100,
            Duration = 3000,
            SpinSpeed = 230
        };
    }
}
