/*
 * Passes each icon the base enumerator yields through the config's replace rules, swapping any
 * icon that has a rule for a random entry from that rule.
 */
using ReelsEngine;
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot354.Configs;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot354.Icons
{
     public class Slot354SymbolEnumerator : SymbolEnumerator
    {
        private readonly Slot354Config _config;

        public Slot354SymbolEnumerator(int reelCount, int lineCount, List<Symbol> symbols, Func<int, int> correctFunction, Slot354Config config, int[][] symbolReels = null)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
            _config = config;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            return ReplaceIcons(reelIndex, enumerationIndex);
        }

        private int ReplaceIcons(int reelIndex, uint enumerationIndex)
        {
            int iconId = base.GetNext(reelIndex, enumerationIndex);

            // There is only one pass. If the base yields an id whose rule is {7, 8}, the result is
            // 7 or 8, and a replacement that has its own rule is not replaced again.
            if (_config.IconReplaceRules.TryGetValue(iconId, out var rule))
            {
                iconId = rule.RandomElement();
            }
            
            return iconId;
        }   
    }
}
