/*
 * Default anticipation timings and two calculator limit sets, one for free spins and one for cash
 * falls. Both limit reel indexes to 0–4, which matches the five reels in the slot config. Icon
 * counts are capped at 5 for free spins and at 100 for cash falls.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot321.Config;

public class Slot321AnticipationConfig : IAnticipationConfig
{
    public int SpinSpeed { get; set; } = 20;

    public int Duration { get; set; } = 2000;

    public int AccelerationDuration { get; set; } = 1200;

    public int ReelStopDelay { get; set; } = 200;

    public AnticipationCalculatorConfig FreeSpinsAnticipationCalculatorConfig { get; private set; } =
        new AnticipationCalculatorConfig {
            IconCountLimit = new Range { Min = 2, Max = 5 },
            ReelIndexLimit = new Range { Min = 0, Max = 4 },
        };

    public AnticipationCalculatorConfig CashFallsAnticipationCalculatorConfig { get; private set; } =
        new AnticipationCalculatorConfig {
            IconCountLimit = new Range { Min = 2, Max = 100 },
            ReelIndexLimit = new Range { Min = 0, Max = 4 },
        };
}
