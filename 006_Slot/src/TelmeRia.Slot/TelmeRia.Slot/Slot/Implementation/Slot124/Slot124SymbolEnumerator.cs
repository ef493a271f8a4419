/*
 * Symbol enumerator with nudging support. While a reel's nudging flag is on, GetNext returns -1
 * for each position not mapped to a win. Before the base stores the initial reels, each super
 * symbol id in them is replaced with the correction function's value for that reel.
 */
using System;
using System.Collections.Generic;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot124
{
    public class Slot124SymbolEnumerator : SymbolEnumerator, IIconMovingEnumerator
    {
        protected readonly IList<bool> _nudgings;

        private readonly List<int> _replaceIconIds = new List<int>();
        
        public Slot124SymbolEnumerator(int reelCount, int lineCount, List<Symbol> symbols
            , Func<int, int> correctFunction) : base(reelCount, lineCount, symbols, correctFunction)
        {
            _nudgings = new bool[reelCount];
            
            foreach (var symbol in symbols)
            {
                _replaceIconIds.Add(symbol.Index);
            }
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            // MappedWinIndex[reelIndex] must be non-null here, since Array.FindIndex throws on a
            // null array.
            var nudgingIndex = Array.FindIndex(MappedWinIndex[reelIndex], arg => arg == enumerationIndex);
            
            if (_nudgings[reelIndex] && nudgingIndex == -1)
            {
                // Returns -1 instead of an icon id for unmapped positions on a nudging reel;
                // mapped positions still come from the base.
                return -1;
            }

            return base.GetNext(reelIndex, enumerationIndex);
        }
        
        public void SetNudgingActive(int reelIndex, bool isActive)
        {
            _nudgings[reelIndex] = isActive;
        }
        
        public override void SetInitialReels(List<List<int>> initialReels)
        {
            for (int index = 0; index < initialReels.Count; index++)
            {
                // Replacement edits the caller's lists in place before the base receives them.
                ReplaceNudgingWild(index, initialReels[index]);
            }
        
            base.SetInitialReels(initialReels);
        }
        
        private void ReplaceNudgingWild(int reel, List<int> icons)
        {
            for (int index = 0; index < icons.Count; index++)
            {
                if (_replaceIconIds.Contains(icons[index]))
                {
                    // Each occurrence of a super symbol id is swapped; for example, id 14 on reel
                    // 2 becomes _correctFunction(2).
                    icons[index] = _correctFunction(reel);
                }
            }
        }
    }
}
