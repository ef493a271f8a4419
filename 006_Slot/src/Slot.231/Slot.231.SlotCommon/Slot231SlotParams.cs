/*
 * Configures Slot 231 as a single-engine 5 by 3 reel layout. It registers super symbols 11 and 21,
 * one graphics parameter set with its bonus and wild icon lists, and one always-active engine
 * mapping that covers the whole grid. The same super-symbol list feeds the icon enumerator.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot231
{
    public class Slot231SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// These view-reel dimensions match the 5 by 3 passed to the base constructor and used in
        /// the mapping rectangle.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 3);

        public Slot231SlotParams() : base(5, 3)
        {
            // Symbol arguments are passed as they stand. The same two symbols are repeated in the
            // graphics params below.
            SuperSymbols.Add(new Symbol(11, 3, 1));
            SuperSymbols.Add(new Symbol(21, 3, 1));
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetSymbolGraphicsSlotParam());
        }

        protected override void DefineMapReels()
        {
            // A single mapping covers the full grid and uses AlwaysActiveEngineDetector.
            // WinLinesMapping receives 1 and 50 as they stand.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 3),
                ViewReelsSize,
                new WinLinesMapping(1, 50),
                new AlwaysActiveEngineDetector())
            );
        }

        private DefaultGraphicsSlotParams GetSymbolGraphicsSlotParam()
        {
            return new SymbolIconsSlotParams()
            {
                ReelCount = 5,
                LineCount = 3,
                BonusIcons = new List<IconDescr> { new(1, 1)},
                WildIcons = new List<IconDescr> { new(2, 1), new(11, 1), new(12, 1)},
                LowIcons = new List<int>(),
                ResourceConvention = new MultiEngineResourceNameConvention(),
                ScatterIcons = new List<IconDescr>(),
                SuperSymbols = new List<Symbol>
                {
                    new(11, 3, 1),
                    new(21, 3, 1)
                }
            };
        }
        
        /// <summary>
        /// The engineIndex, slotColumns and slotRows arguments are ignored. The enumerator is
        /// always 5 by 3 with an identity id mapping.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new SymbolEnumerator(5, 3,
                superSymbols: SuperSymbols, i => i);
        }
    }
}
