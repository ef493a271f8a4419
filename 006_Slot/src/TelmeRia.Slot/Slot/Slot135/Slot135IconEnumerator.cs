/*
 * Remaps icon ids on game 135 reels by shifting ids 19 through 28 down by 16. The shift is applied
 * to the initial reels before they reach the base enumerator and to every icon the base enumerator
 * yields.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot135
{
    internal class Slot135IconEnumerator:DefaultIconEnumerator
    {
        public Slot135IconEnumerator(int reelCount, int lineCount)
            : base(reelCount, lineCount)
        {

        }

        public override void SetInitialReels(List<List<int>> initialReels)
        {
            for (var i = 0; i < initialReels.Count; i++)
            {
                // Each inner list is replaced with a remapped copy inside the caller's outer list,
                // so the caller also sees the new ids.
                initialReels[i] = initialReels[i].Select(CorrectIconId).ToList();
            }
            base.SetInitialReels(initialReels);
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            return CorrectIconId(base.GetNext(reelIndex, enumerationIndex));
        }

        private int CorrectIconId(int index)
        {
            // Example: 19 becomes 3 and 28 becomes 12; ids outside this range pass through
            // unchanged.
            if (index >= 19 && index <= 28)
            {
                index -= 16;
            }

            return index;
        }
    }
}
