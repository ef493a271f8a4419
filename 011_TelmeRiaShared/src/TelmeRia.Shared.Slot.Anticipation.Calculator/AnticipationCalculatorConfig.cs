/*
 * Holds the count range enabling anticipation and the reel range calculators scan.
 */
using System;

namespace TelmeRia.Shared.Slot.Anticipation.Calculator
{
    public class AnticipationCalculatorConfig
    {
        public Range IconCountLimit { get; set; }
        public Range ReelIndexLimit { get; set; }
    }
}
