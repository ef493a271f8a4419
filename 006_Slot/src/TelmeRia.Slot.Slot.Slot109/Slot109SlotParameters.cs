/*
 * Sets up the symbol layout: four lines, symbols 2 and 14 as super and wild symbols, 1 and 13 as
 * scatters, 6 to 12 as low icons and 3 to 5 as high icons. It also creates the custom symbol
 * enumerator from the reel count, line count, super symbols and correction function.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot109
{
    internal class Slot109SlotParameters : SymbolIconsSlotParams
    {
        public readonly List<int> HighIcons;

        public Slot109SlotParameters()
        {
            LineCount = 4;
            SuperSymbols = new List<Symbol>
            {
                new Symbol(2, 4, 1),
                new Symbol(14, 4, 1)
            };
            WildIcons = new List<IconDescr>
            {
                new IconDescr(2, 4),
                new IconDescr(14, 4)
            };
            // Range(6, 7) yields the seven values 6 to 12.
            LowIcons = Enumerable.Range(6, 7).ToList();
            HighIcons = new List<int> {3, 4, 5};
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(1, 1),
                new IconDescr(13, 1)
            };
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            return new Slot109SymbolEnumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc);
        }
    }
}
