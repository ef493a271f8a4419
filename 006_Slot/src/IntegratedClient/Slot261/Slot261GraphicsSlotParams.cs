/*
 * Describes the symbol layout used by the graphics layer: a 5-reel, 4-line grid with a progress
 * footer. Icon 1 is listed as both scatter and bonus, icon 2 as wild, icons 7 to 10 as low icons,
 * and there is one super symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot261
{
    internal class Slot261GraphicsSlotParams : SymbolIconsSlotParams
    {
        public Slot261GraphicsSlotParams()
        {
            ReelCount = 5;
            LineCount = 4;
            FooterType = FooterType.Progress;

            ScatterIcons = new List<IconDescr> {new IconDescr(1, 1)};
            BonusIcons = new List<IconDescr> {new IconDescr(1, 1)};
            // Enumerable.Range(7, 4) yields 7, 8, 9, 10.
            LowIcons.AddRange(Enumerable.Range(7, 4));
            WildIcons = new List<IconDescr> {new IconDescr(2, 1)};

            SuperSymbols.Add(new Symbol(3, 4, 1));
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            // The enumerator is built from the reel count, line count and super symbol list set in
            // the constructor, so changing those values also changes how icons are enumerated.
            return new SymbolEnumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc);
        }
    }
}
