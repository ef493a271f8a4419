/*
 * Configures the 5-by-4 grid and the icon groups for the shared slot params, and supplies the
 * game's symbol enumerator and split resource naming. Scatter and wild ids become descriptors with
 * count 1. The big frog and every wild except the single wild become super symbols, which the
 * enumerator receives together with the correction function.
 */
using System;
using System.Linq;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot205
{
    internal class Slot205SlotParams : SymbolIconsSlotParams
    {
        public Slot205SlotParams()
        {
            LineCount = Slot205Constants.LineCount;
            ReelCount = Slot205Constants.ReelCount;
            IsCustomFreeSpinsCounter = true;
            BonusIcons = new System.Collections.Generic.List<IconDescr>();
            // Low icons are ids 7 to 11.
            LowIcons = Enumerable.Range(7, 5).ToList();
            ScatterIcons = Slot205Constants.ScatterIconIds.Select(i => new IconDescr(i, 1)).ToList();
            WildIcons = Slot205Constants.WildIconIds.Select(i => new IconDescr(i, 1)).ToList();
            var superWild = Slot205Constants.WildIconIds
                .Where(x => x != Slot205Constants.SingleWildIconId)
                .Select(x => new Symbol(x, 4, 1))
                .ToList();
            // The big frog is placed first, ahead of the wild super symbols added next.
            SuperSymbols = new System.Collections.Generic.List<Symbol>
            {
                new Symbol(Slot205Constants.BigFrogIconId, Slot205Constants.WildIconId, 1)
            };
            SuperSymbols.AddRange(superWild);
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            return new Slot205SymbolEnumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc);
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }
    }
}
