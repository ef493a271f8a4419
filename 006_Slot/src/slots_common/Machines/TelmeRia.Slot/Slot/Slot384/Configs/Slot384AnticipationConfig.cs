/*
 * Holds the anticipation settings for this slot: calculator limits and playback timing. Each Range
 * is built with (0, 0) and then overwritten by its initializer, so icon counts run 2 to 9 and reel
 * indices 0 to 4.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot384.Configs
{
    public class Slot384AnticipationConfig
    {
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; private set; } = new()
        {
            IconCountLimit = new Range(0, 0)
            {
                Min = 2,
                Max = 9,
            },

            ReelIndexLimit = new Range(0, 0)
            {
                Min = 0,
                Max = 4,
            },
        };

        public IAnticipationConfig AnticipationConfiguration { get; private set; } = new AnticipationConfig
        {
            AccelerationDuration = 1200,
            Duration = 2000,
            SpinSpeed = 20,
        };
    }
}
