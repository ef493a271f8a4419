/*
 * Icon enumerator that can force whole reels to show one wild icon id. EnableWildReels marks reels
 * counting from the rightmost one. GetNext serves win tape icons first, then the wild id on wild
 * reels, then icons from the spun reels, cycled by enumeration index.
 */
using System;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot119
{
    public class Slot119IconEnumerator : DefaultIconEnumerator
    {
        protected readonly bool[] _wildReels;
        private int _wildReelIconId;

        public Slot119IconEnumerator(int reelCount, int lineCount, int wildReelIconId) : base(reelCount, lineCount)
        {
            _wildReels = new bool[reelCount];
            _wildReelIconId = wildReelIconId;
        }

        /// <summary>
        /// Marks the last count reels as wild and clears the rest. For example, with 5 reels and
        /// count 2, reels 4 and 3 become wild. A count above reelCount marks all reels, and zero or
        /// less clears them all.
        /// </summary>
        public virtual void EnableWildReels(int count)
        {
            for (int index = reelCount - 1; index >= 0; index--)
            {
                _wildReels[index] = count-- > 0;
            }
        }

        public void DisableAllWildReels()
        {
            for (int i = 0; i < _wildReels.Length; i++)
            {
                _wildReels[i] = false;
            }
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            if (spinedReels.Count > 0)
            {
                var winIndex = -1;
                if (mappedWinIndex[reelIndex] != null)
                {
                    winIndex = Array.FindIndex(mappedWinIndex[reelIndex], arg => arg == enumerationIndex);
                }

                // Win tape icons win over wild reels, so mapped winning positions keep their own
                // icon.
                if (winIndex != -1)
                {
                    return winTapes[reelIndex][winIndex];
                }

                if (_wildReels[reelIndex])
                {
                    return _wildReelIconId;
                }

                // Spun rows repeat cyclically: with 4 spun rows, enumeration index 9 reads row 1.
                long movingIndex = (long) enumerationIndex % spinedReels.Count;
                if (reelIndex < spinedReels[(int) movingIndex].Count)
                {
                    return spinedReels[(int) movingIndex][reelIndex];
                }
            }

            // Reached when there are no spun reels or the chosen row is shorter than reelIndex.
            return 0;
        }
    }
}
