/*
 * Symbol enumerator that post-processes each icon from the base enumerator using the slot's
 * config. An icon listed in IconReplaceRules becomes a random one of its target icons unless
 * StopPressed is set. The mystery base-game icon becomes a random regular icon outside free spins,
 * or the mystery cash icon during them.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot377.Configs;
using Monosyne.Context;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot377.Icons
{
    public class Slot377SymbolEnumerator: SymbolEnumerator, ISlot377Stoppable
    {
        private readonly Slot377MainConfig _config;
        private readonly ICondition _isFreeSpinsInprogress;
        public bool StopPressed { get; set; }
        
        public Slot377SymbolEnumerator(int reelCount, int lineCount,
            List<Symbol> symbols, Func<int, int> correctFunction,
            Slot377MainConfig config, IConditionProvider conditionProvider, int[][] symbolReels = null) 
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
            _config = config;
            _isFreeSpinsInprogress = conditionProvider.GetCondition<ICondition>("IsFreeSpinMode");
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            return ReplaceIcons(reelIndex, enumerationIndex);
        }

        private int ReplaceIcons(int reelIndex, uint enumerationIndex)
        {
            int nextId = base.GetNext(reelIndex, enumerationIndex);

            // Example: if the base yields 5 and the rules map 5 to [7, 8], the result is 7 or 8
            // while spinning, but stays 5 once StopPressed is true.
            if (_config.IconReplaceRules.TryGetValue(nextId, out IList<int> endIconIds))
            {
                if (!StopPressed)
                {
                    nextId = endIconIds.RandomElement();
                }
            }
            
            // Checked after the replace step, so a rule that yields the mystery icon is resolved
            // here too.
            if (_config.Icons.MysteryBaseGameIconId == nextId)
            {
                // Outside free-spin mode the mystery icon is always swapped for a random regular
                // icon, whatever StopPressed is.
                if (!_isFreeSpinsInprogress.IsSatisfied())
                    return _config.Icons.RegularIcons.RandomElement();

                return _config.Icons.MysteryCashIconId;
            }

            return nextId;
        }
    }
}
