/*
 * Slot parameters for Slot124: a 6 by 4 grid whose super symbols, ids 2 and 14 to 19, are also its
 * wild icons. It has scatter id 1, low icons 6 to 12, and a symbol enumerator built from the super
 * symbols.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot124
{
    class Slot124SlotParams : SymbolIconsSlotParams
    {
        public Slot124SlotParams()
        {
            ReelCount = 6;
            LineCount = 4;
            SuperSymbols = new List<Symbol>()
            {
                new Symbol(2, 4, 1),
                new Symbol(14, 4, 1),
                new Symbol(15, 4, 1),
                new Symbol(16, 4, 1),
                new Symbol(17, 4, 1),
                new Symbol(18, 4, 1),
                new Symbol(19, 4, 1),
            };
            WildIcons = new List<IconDescr>()
            {
                new IconDescr(2, 4),
                new IconDescr(14, 4),
                new IconDescr(15, 4),
                new IconDescr(16, 4),
                new IconDescr(17, 4),
                new IconDescr(18, 4),
                new IconDescr(19, 4),
            };
            // Enumerable.Range(6, 7) yields the ids 6 through 12.
            LowIcons = Enumerable.Range(6, 7).ToList();
            ScatterIcons = new List<IconDescr>()
            {
                new IconDescr(1, 1)
            };
            FooterType = FooterType.WinsLinesOnly;
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            // The enumerator receives the super symbol list; it replaces those ids in initial
            // reels using CorrectionFunc.
            return new Slot124SymbolEnumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc);
        }
    }
}
