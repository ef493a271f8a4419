/*
 * Symbol enumerator that edits the caller's initial reels in place before passing them to the base
 * class. Every symbol 2 or 14 is swapped for a random symbol, so the opening screen shows neither
 * of them.
 */
using System;
using System.Collections.Generic;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot109
{
    public class Slot109SymbolEnumerator : SymbolEnumerator
    {
        public Slot109SymbolEnumerator(
            int reelCount,
            int lineCount,
            List<Symbol> symbols,
            Func<int, int> correctFunction,
            int[][] symbolReels = null)
            : base(
                reelCount,
                lineCount,
                symbols,
                correctFunction,
                symbolReels)
        {
        }

        public override void SetInitialReels(List<List<int>> initialReels)
        {
            RemoveZeusIcons(initialReels);
            base.SetInitialReels(initialReels);
        }

        private void RemoveZeusIcons(List<List<int>> initialReels)
        {
            var random = new Random();
            var from = 6;
            var to = 13;
            var wildIcons = new List<int> { 2, 14 };
            for (var i = 0; i < initialReels.Count; i++)
            {
                for (var j = 0; j < initialReels[i].Count; j++)
                {
                    if (wildIcons.Contains(initialReels[i][j]))
                    {
                        // The upper bound of Random.Next is exclusive, so replacements fall
                        // between 6 and 12.
                        initialReels[i][j] = random.Next(from, to);
                    }
                }
            }
        }
    }
}
