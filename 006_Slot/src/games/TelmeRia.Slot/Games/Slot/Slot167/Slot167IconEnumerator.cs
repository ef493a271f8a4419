/*
 * Supplies the icon for each position of one engine's reels. A position listed in mappedWinIndex
 * for that reel takes its icon from winTapes. The regular engine takes the matching tape entry,
 * while every other engine takes the tape's first entry. All other positions cycle through
 * spinedReels by enumerationIndex, and 0 is returned when no spun data exists or the reel index is
 * out of range.
 */
using System.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167IconEnumerator : DefaultIconEnumerator
    {
        private readonly int _engineIndex;
        private readonly int _regularEngineIndex;

        public Slot167IconEnumerator(int regularEngineIndex, int engineIndex, int reelCount, int lineCount) : base(reelCount, lineCount)
        {
            _regularEngineIndex = regularEngineIndex;
            _engineIndex = engineIndex;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            if (spinedReels.Count > 0)
            {
                int winIndex = -1;
                if (mappedWinIndex[reelIndex] != null)
                {
                    winIndex = System.Array.FindIndex(mappedWinIndex[reelIndex], arg => arg == enumerationIndex);
                }

                if (winIndex != -1)
                {
                    return _engineIndex == _regularEngineIndex 
                        ? winTapes[reelIndex][winIndex]
                        : winTapes[reelIndex].FirstOrDefault();
                }


                // Wraps around the spun sets. With 3 sets and enumerationIndex 7, set 7 % 3 = 1 is
                // used.
                int spinnedReelIndex = (int)(enumerationIndex % spinedReels.Count);
                if (reelIndex < (int)spinedReels[spinnedReelIndex].Count)
                {
                    return (int)spinedReels[spinnedReelIndex][reelIndex];
                }
            }

            return 0;
        }
    }
}
