/*
 * Sets game 105 parameters: the wild icon as super symbol and wild enumerator, wild descriptors,
 * low icons and footer type. It also creates the remapping icon enumerator.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using static TelmeRia.Slot.Slot.Slot105.TexasOilConstants;

namespace TelmeRia.Slot.Slot.Slot105
{
    class TexasOilSlotParams : SymbolIconsSlotParams
    {
        public TexasOilSlotParams()
        {
            SuperSymbols = new List<Symbol> { new Symbol(WILD_ICON_INDEX, WILD_ICON_INDEX, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(WILD_ICON_INDEX, WILD_ICON_INDEX) };
            // Adds ids 11 to 19 as wild descriptors, each with a second value of 1.
            WildIcons.AddRange(Enumerable.Range(MAX_ORIGINAL_ICON_INDEX + 1, 9).Select(i => new IconDescr(i, 1)));
            // Low icons are ids 3 to 9.
            LowIcons = Enumerable.Range(3, 7).ToList();
            WildEnumerator = new BaseWildEnumerator(WILD_ICON_INDEX);
            FooterType = FooterType.FooterTapeAndDividers;
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            // No symbolReels are passed, so the constructor default of null is used.
            return new TexasOilIconEnumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc);
        }
    }
}
