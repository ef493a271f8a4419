/*
 * Symbol enumerator that swaps icons as the base enumerator produces them. Each icon is looked up
 * in the config's replacement rules. If a rule exists, the icon is replaced by an element
 * RandomElement takes from that rule's list; icons without a rule pass through unchanged.
 */
using System;
using System.Collections.Generic;
using Monosyne.Ext.Utils;
using ReelsEngine;
using ReelsEngine.Symbols;
using TelmeRia.Slot.Slot.Slot390.Config;

namespace TelmeRia.Slot.Slot.Slot390.Icons
{
    public class Slot390SymbolEnumerator : SymbolEnumerator
    {
        private readonly Slot390MainConfig _config;

        public Slot390SymbolEnumerator (int reelCount, int lineCount, List<Symbol> symbols, Func<int, int> correctFunction, Slot390MainConfig config,
            int[][] symbolReels = null)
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
            var iconId = base.GetNext(reelIndex, enumerationIndex);
            
            if (_config.IconReplaceRules.TryGetValue(iconId, out var iconsList))
            {
                // The chosen replacement is not looked up in the rules again, so each call applies
                // at most one substitution.
                iconId = iconsList.RandomElement();
            }

            return iconId;
        }
    }
}
