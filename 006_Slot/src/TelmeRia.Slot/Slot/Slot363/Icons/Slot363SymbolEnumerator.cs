/*
 * Slot363 symbol enumerator that takes each id from the base enumerator and, when the config lists
 * replacement ids for it, returns one of those at random.
 */
using Monosyne.Ext.Utils;
using ReelsEngine;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot363.Icons
{
    public class Slot363SymbolEnumerator : SymbolEnumerator
    {
        private readonly Slot363Config _config;

        public Slot363SymbolEnumerator(int reelCount, int lineCount, List<Symbol> symbols, Func<int, int> correctFunction,
            Slot363Config config, int[][] symbolReels = null) 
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
            var result = base.GetNext(reelIndex, enumerationIndex);
            // A lookup miss keeps the base id, so only ids with a configured rule are ever
            // changed.
            if (_config.IconReplaceRules.TryGetValue(result, out var iconIds))
                result = iconIds.RandomElement();
            return result;
        }
    }
}
