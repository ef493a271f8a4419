/*
 * Sets up this slot: four lines, its super symbols, wild, low and stacked icons, and no footer in
 * the mini-game. CreateIconEnumerator passes this object to Slot101Enumerator, which reads
 * StackedIcons and ReelCount from it, together with the mystery icon ids and the correction
 * function. The symbolReels argument is left out, so the enumerator gets its null default.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot101
{
    internal class Slot101Params : SymbolIconsSlotParams, IStackedIconsSlotParams
    {
        /// <summary> Символы, развивающиеся на всех лентах </summary>
        public List<IconDescr> StackedIcons { get; set; }

        public Slot101Params()
        {
            LineCount = 4;
            SuperSymbols = new List<Symbol>
            {
                new Symbol(3, 4, 1),
                new Symbol(4, 2, 1),
                new Symbol(16, 4, 1)
            };
            WildIcons = new List<IconDescr>
            {
                new IconDescr(2, 1),
                new IconDescr(14, 1),
                new IconDescr(15, 1),
                new IconDescr(16, 4)
            };
            LowIcons = Slot101Constants.LowIcons;
            // Only icon 2 is listed here; the enumerator and the stacked-wild activator component
            // both build their stacked-icon lists from this property.
            StackedIcons = new List<IconDescr>
            {
                new IconDescr(2, 4),
            };
            ShowFooterInMiniGame = false;
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            return new Slot101Enumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc, Slot101Constants.MysteryIconIds, this);
        }
    }
}
