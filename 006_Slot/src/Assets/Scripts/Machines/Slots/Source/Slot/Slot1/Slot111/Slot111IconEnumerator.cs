/*
 * Chooses the icon shown at each reel position while spinning, in priority order: a mapped
 * win-tape icon, then a chance-based mystery symbol, then icons cycled from the spun reel sets.
 */
using System;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot111
{
    public class Slot111IconEnumerator : DefaultIconEnumerator
    {
        public int MysterySymbol { get; set; }

        private readonly Random _random = new Random();

        public Slot111IconEnumerator(int reelCount, int lineCount) : base(reelCount, lineCount)
        {
            MysterySymbol = -1;
        }

        /// <summary>
        /// Returns 0 when no spun reel sets exist.
        /// </summary>
        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            if (spinedReels.Count == 0) return 0;

            var mappedWinIndex = -1;

            if (this.mappedWinIndex[reelIndex] != null)
            {
                mappedWinIndex = Array.FindIndex(this.mappedWinIndex[reelIndex], arg => arg == enumerationIndex);
            }

            if (mappedWinIndex != -1)
            {
                return winTapes[reelIndex][mappedWinIndex];
            }

            if (MysterySymbol != -1)
            {
                // A single roll of 0 to 99 drives both rules. A non-wild mystery symbol appears on
                // any reel 50% of the time. The expanded wild appears only on reels after the
                // first, 10% of the time.
                var mysteryRuleByReels = _random.Next(0, 100);
                var mysteryOnAllReels = mysteryRuleByReels < Slot111Helper.SmartFakeReelsAllIconsProbability && MysterySymbol != Slot111Helper.ExpandedWildIconId;
                var mysteryOnFit = mysteryRuleByReels < Slot111Helper.SmartFakeReelsWildIconProbability && reelIndex > 0;

                if (mysteryOnAllReels | mysteryOnFit)
                {
                    return MysterySymbol;
                }
            }

            // Cycles through the spun sets: index 7 with 3 sets uses set 1; a reel missing from
            // that set yields 0.
            var spinIndex = (int)(enumerationIndex % spinedReels.Count);
            return reelIndex < spinedReels[spinIndex].Count ? spinedReels[spinIndex][reelIndex] : 0;
        }
    }
}
