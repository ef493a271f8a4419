/*
 * Fixed anticipation calculator settings. Each (0, 0) constructor value is overwritten by its
 * initializer, so icon counts run 2 to 5 in both configs, the general one spans reels 0 to 4, and
 * the manual one uses reels 1, 2 and 3.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Configs;

public class Slot409AnticipatorConfig
{
    public AnticipationCalculatorConfig CalculatorConfig { get; private set; } = new()
    {
        IconCountLimit = new(0, 0)
        {
            Min = 2,
            Max = 5,
        },
        ReelIndexLimit = new(0, 0)
        {
            Min = 0,
            Max = 4,
        }
    };

    public ManualReelCalculatorConfig ManualReelCalculatorConfig { get; private set; } = new()
    {
        IconCountLimit = new(0, 0)
        {
            Min = 2,
            Max = 5,
        },
        ReelIndexes = new List<int> { 1, 2, 3 }
    };
}
