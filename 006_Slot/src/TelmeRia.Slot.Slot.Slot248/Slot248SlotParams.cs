/*
 * Describes slot 248's layout to the multi-engine framework. It sets a 5 by 3 grid, the tall
 * scatter as the only super symbol, and id 2 as the wild. One always-active engine is mapped over
 * the whole grid. The icon enumerator gets the same super symbols and a correction delegate.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Size = Monosyne.Size;

namespace TelmeRia.Slot.Slot.Slot248
{
    public class Slot248SlotParams : MultiEngineSlotParams
    {
        public Slot248SlotParams() : base(Slot248Constants.ReelsCount, Slot248Constants.LinesCount)
        {
            // This list is later handed to SymbolEnumerator, so super symbols added here reach the
            // icon enumerator too.
            SuperSymbols = new List<Symbol>{new Symbol(Slot248Constants.TallScatterIconId, 3, 1)};
        }
        
        protected override Size ViewReelsSize => new Size(Slot248Constants.ReelsCount, Slot248Constants.LinesCount);
        
        protected override void DefineSlotParams()
        {
            Params.Add(GetDefaultGraphicsSlotParam());
        }

        protected override void DefineMapReels()
        {
            // The rectangle (0, 0, 5, 3) covers the whole grid, so this single mapping serves
            // every cell.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Monosyne.Rectangle(0, 0, Slot248Constants.ReelsCount, Slot248Constants.LinesCount), ViewReelsSize, 
                new WinLinesMapping(1, 40), new AlwaysActiveEngineDetector()));
        }

        private DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam()
        {
            // Only the wild is declared. The bonus and scatter lists are empty, so scatter id 1 is
            // not registered as a scatter here.
            DefaultGraphicsSlotParams slotParam = new DefaultGraphicsSlotParams
            {
                ReelCount = Slot248Constants.ReelsCount,
                LineCount = Slot248Constants.LinesCount,
                BonusIcons = new List<IconDescr>(), 
                WildIcons = new List<IconDescr> {new IconDescr(Slot248Constants.WildIconId, 1)},
                ResourceConvention = new MultiEngineResourceNameConvention(),
                ScatterIcons = new List<IconDescr>()
            };
            
            return slotParam;
        }
        
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // The engine index and the requested column and row counts are ignored; the enumerator
            // is always built for 5 by 3.
            return new SymbolEnumerator(Slot248Constants.ReelsCount, Slot248Constants.LinesCount, SuperSymbols, 
                CorrectionFunc);
        }

        /// <summary>
        /// Returns the wild id whatever index it is given. It is virtual, so a subclass can supply
        /// another replacement.
        /// </summary>
        protected virtual int CorrectionFunc(int index)
        {
            return Slot248Constants.WildIconId;
        }
    }   
}
