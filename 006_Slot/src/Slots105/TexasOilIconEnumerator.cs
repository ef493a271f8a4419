/*
 * Remaps icons before they reach the base symbol enumerator: any id above 10 is lowered by 8, so
 * 11 becomes 3. This applies to both win tapes and initial reels.
 */
using System.Collections.Generic;
using ReelsEngine;
using System;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot105
{
    class TexasOilIconEnumerator : SymbolEnumerator
    {
        public TexasOilIconEnumerator(int reelCount, int lineCount, List<Symbol> symbols, Func<int, int> correctFunction, int[][] symbolReels = null)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
        }

        public override void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            // ToList gives a list that ChangeIcons can edit, and that edited list is what the base
            // receives.
            var winTapes = tapes.ToList();
            ChangeIcons(winTapes);
            base.SetWinTapes(reel, winTapes);
        }

        public override void SetInitialReels(List<List<int>> initialReels)
        {
            foreach (var reel in initialReels)
            {
                // Edits the caller's inner lists in place, so initialReels itself changes.
                ChangeIcons(reel);
            }
            base.SetInitialReels(initialReels);
        }

        private void ChangeIcons(List<int> icons)
        {
            for (int i = 0; i < icons.Count; ++i)
            {
                // Only one pass is made, so 19 becomes 11 and stays above 10.
                if (icons[i] > 10)
                {
                    icons[i] -= 8;
                }
            }
        }
    }
}
