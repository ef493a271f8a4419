/*
 * Lists the reels to check, in order, and the count range enabling anticipation.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Anticipation.Calculator
{
    public class ManualReelCalculatorConfig
    {
        public IList<int> ReelIndexes { get; set; }
        public Range IconCountLimit { get; set; }
    }
}
