/*
 * Supplies symbol ids for spinning reels. Win positions take their id from the win tapes. Other
 * positions cycle through the spun reel strips, and each id passes through the denomination panel
 * so that lit icons show golden symbols while spinning.
 */
using System;
using ReelsEngine;


namespace TelmeRia.Slot.Slot.Slot125
{
    internal class Slot125IconEnumerator : DefaultIconEnumerator
    {
        private readonly Slot125DenominationPanelComponent _denominationPanel;

        public Slot125IconEnumerator(int reelCount, int lineCount, Slot125DenominationPanelComponent denominationPanel) : base(reelCount, lineCount)
        {
            _denominationPanel = denominationPanel;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            // With no spun strips every position gets 0.
            if (spinedReels.Count == 0)
            {
                return 0;
            }

            int winIndex = -1;
            // A null entry means the reel has no mapped win positions.
            if (mappedWinIndex[reelIndex] != null)
            {
                winIndex = Array.FindIndex(mappedWinIndex[reelIndex], (arg) => arg == enumerationIndex);
            }

            if (winIndex != -1)
            {
                return winTapes[reelIndex][winIndex];
            }

            // Wraps around the spun strips; with 5 strips, enumeration index 12 reads strip 2.
            var spinedReelsIndex = (int)(enumerationIndex % spinedReels.Count);

            // A strip with fewer entries than the reel index yields 0.
            if (reelIndex < spinedReels[spinedReelsIndex].Count)
            {
                return _denominationPanel.GetReplacedIcon(spinedReels[spinedReelsIndex][reelIndex]);
            }
            
            return 0;
        }
    }
}
