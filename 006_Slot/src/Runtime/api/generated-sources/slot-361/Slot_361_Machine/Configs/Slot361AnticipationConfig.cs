/*
 * Holds fixed anticipation timing values and calculator limits for this slot, all set once in
 * property initializers.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot361.Configs
{
    public class Slot361AnticipationConfig
    {
        public IAnticipationConfig AnticipationConfiguration { get; private set; } = new AnticipationConfig
        {
            AccelerationDuration = 100,
            Duration = 1000,
            SpinSpeed = 130
        };

        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; private set; } =
            new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range(0, 0) {Min = 1, Max = 20},
                ReelIndexLimit = new Range(0, 0) {Min = 0, Max = 4}
            };
    }
}
