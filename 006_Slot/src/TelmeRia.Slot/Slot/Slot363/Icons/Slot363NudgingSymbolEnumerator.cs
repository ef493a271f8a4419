/*
 * Nudging symbol enumerator for Slot363. On a reel flagged in _nudgings, it returns -1 for any
 * enumeration index not found in that reel's MappedWinIndex. Otherwise it takes the base symbol,
 * and if the config has a replace rule for that id, returns a random id from the rule.
 */
using TelmeRia.Slot.Slot.Slot124;
using Monosyne.Ext.Utils;
using ReelsEngine;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot363.Icons
{
    public class Slot363NudgingSymbolEnumerator : Slot124SymbolEnumerator
    {
        private readonly Slot363Config _config;
        
        public Slot363NudgingSymbolEnumerator(int reelCount, int lineCount, List<Symbol> symbols, Func<int, int> correctFunction,
            Slot363Config config)
            : base(reelCount, lineCount, symbols, correctFunction)
        {
            _config = config;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var mappedWinIndex =
                Array.FindIndex(MappedWinIndex[reelIndex], arg => arg == enumerationIndex); 
            if (_nudgings[reelIndex] && mappedWinIndex == -1)
                return -1;

            return ReplaceIcons(reelIndex, enumerationIndex);
        }

        private int ReplaceIcons(int reelIndex, uint enumerationIndex)
        {
            var result = base.GetNext(reelIndex, enumerationIndex);
            // Ids with no replace rule pass through unchanged.
            if (_config.IconReplaceRules.TryGetValue(result, out var iconIds))
                result = iconIds.RandomElement();
            return result;
        }
    }
}
