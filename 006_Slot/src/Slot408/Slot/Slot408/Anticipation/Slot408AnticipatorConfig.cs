/*
 * Holds the two anticipation settings objects, a calculator config and an anticipation config, as
 * plain settable properties with no logic of their own.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot408.Anticipation
{
    public class Slot408AnticipatorConfig
    {
        public AnticipationCalculatorConfig AnticipationCalculatorConfig { get; set; }
        public AnticipationConfig AnticipationConfiguration { get; set; }
    }
}
