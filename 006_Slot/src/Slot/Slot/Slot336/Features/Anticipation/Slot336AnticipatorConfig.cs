/*
 * Holds fixed settings for two anticipation calculators: a general one limited to an icon count of
 * 2 to 5 and a reel index range of 0 to 4, and a manual one with the same icon-count range that
 * lists its reels explicitly.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot336.Features.Anticipation
{
    public class Slot336AnticipatorConfig
    {
        public AnticipationCalculatorConfig CalculatorConfig { get; private set; }

            = new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range
                {
                    Min = 2,
                    Max = 5
                },
                ReelIndexLimit = new Range
                {
                    Min = 0,
                    Max = 4
                }
            };

        public ManualReelCalculatorConfig ManualReelCalculatorConfig { get; private set; }

            = new ManualReelCalculatorConfig
            {
                IconCountLimit = new Range()
                {
                    Min = 2,
                    Max = 5
                },
                ReelIndexes = new List<int>
                {
                    0,
                    1,
                    2,
                    4
                }
            };
        
    }
}
