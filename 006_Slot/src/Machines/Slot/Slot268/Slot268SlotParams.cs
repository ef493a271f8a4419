/*
 * Sets up the slot parameters for a machine that has two oversized symbols. The constructor copies
 * each tall icon's id, height and width from the regular config, adds icons 7 to 10 as low icons,
 * builds the super-symbol list from the copied fields and turns on the custom free spins counter.
 * The icon enumerator receives reel count, line count, these super symbols and the correction
 * function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.SlotCommon.Slot268;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using IIconEnumerator = ReelsEngine.IIconEnumerator;

namespace TelmeRia.Slot.Slot.Slot268
{
    public class Slot268SlotParams : SymbolIconsSlotParams
    {
        private readonly int _tallIconId1;
        private readonly int _tallIcon1Height;
        private readonly int _tallIcon1Width;

        private readonly int _tallIconId2;
        private readonly int _tallIcon2Height;
        private readonly int _tallIcon2Width;

        public Slot268SlotParams(ISlot268RegularConfig regularConfig)
        {
            _tallIconId1 = regularConfig.TallIconId1;
            _tallIcon1Height = regularConfig.TallIcon1Height;
            _tallIcon1Width = regularConfig.TallIcon1Width;

            _tallIconId2 = regularConfig.TallIconId2;
            _tallIcon2Height = regularConfig.TallIcon2Height;
            _tallIcon2Width = regularConfig.TallIcon2Width;
            
            // Enumerable.Range(7, 4) yields 7, 8, 9 and 10.
            LowIcons.AddRange(Enumerable.Range(7, 4));
            // This must run after the six field assignments above, because CreateSuperSymbols
            // reads those fields.
            SuperSymbols = CreateSuperSymbols();
            IsCustomFreeSpinsCounter = true;
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }
        
        private List<Symbol> CreateSuperSymbols()
        {
            // The Symbol constructor arguments here are in the order id, height, width.
            return new List<Symbol>
            {
                new (_tallIconId1, _tallIcon1Height, _tallIcon1Width),
                new (_tallIconId2, _tallIcon2Height, _tallIcon2Width)
            };
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            return new SymbolEnumerator(ReelCount, LineCount, SuperSymbols, CorrectionFunc);
        }
    }
}
