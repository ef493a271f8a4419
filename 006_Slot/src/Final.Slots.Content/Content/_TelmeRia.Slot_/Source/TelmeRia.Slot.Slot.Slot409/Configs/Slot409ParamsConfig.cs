/*
 * Line and reel counts, read from the ParamsConfig JSON section.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot409.Configs;

public class Slot409ParamsConfig
{
    public int LineCount { get; set; }

    public int ReelCount { get; set; }
}
