/*
 * Builds a random reel set of reelCount lists, each holding lineCount values from
 * System.Random.Next(Min, Max). Min is included and Max excluded, so Min greater than Max throws
 * ArgumentOutOfRangeException. Example: lineCount 3 and reelCount 5 give 5 lists of 3 values.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot277.Icons
{
    public class Slot277ReelSetRangeRandomizer
    {
        public List<List<int>> RandomReelSet(int lineCount,
            int reelCount,
            Range iconsRange)
        {
            // A new Random is created on each call.
            var random = new Random();
            var reelSet = new List<List<int>>();

            for (int reelIndex = 0; reelIndex < reelCount; reelIndex++)
            {
                reelSet.Add(new List<int>(lineCount));

                for (int lineIndex = 0; lineIndex < lineCount; lineIndex++)
                    reelSet[reelIndex].Add(random.Next(iconsRange.Min, iconsRange.Max));
            }

            return reelSet;
        }
    }
}
