/*
 * Slot parameters with four rows, where both dancer icons are super symbols with sizes 4 and 1 and
 * are also listed as wilds, and the low icons run from 5 through 11.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Symbol = ReelsEngine.Symbol;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    class Slot94SlotParams : SymbolIconsSlotParams
    {
        public Slot94SlotParams()
        {
            LineCount = 4;

            SuperSymbols = new List<Symbol>()
            {
                new Symbol(Slot94RougeConstants.OrdinaryDancerIndex, 4, 1),
                new Symbol(Slot94RougeConstants.FreeSpinsDancerIndex, 4, 1)
            };

            WildIcons = new List<IconDescr>()
            {
                new IconDescr(Slot94RougeConstants.OrdinaryDancerIndex, 4),
                new IconDescr(Slot94RougeConstants.FreeSpinsDancerIndex, 4),
            };
            // Range(5, 7) yields seven values, 5 through 11.
            LowIcons = Enumerable.Range(5, 7).ToList();
        }
        public override IIconEnumerator CreateIconEnumerator()
        {
            // The enumerator receives the super symbols set above.
            return new Slot94Enumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc);
        }
    }
}
