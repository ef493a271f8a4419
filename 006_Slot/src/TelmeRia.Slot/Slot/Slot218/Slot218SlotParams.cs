using System.Collections.Generic;
using Monosyne;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot124;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The slot params of slot 218: its regular game is one engine of 5 reels by 3 lines (the re-spins' field is drawn
    /// by Slot218TetrisAnimator). Its reels nudge (Slot124OrdinaryNudgingComponent): their enumerator is 124's,
    /// as 245's. Its scatter (1, as in its family's configs) is a guess, and so is its one engine.
    /// </summary>
    internal class Slot218SlotParams : MultiEngineSlotParams
    {
        public Slot218SlotParams() : base(-1, -1)
        {
        }

        protected override Size ViewReelsSize => new Size(Slot218Tetris.ColumnsCount, Slot218Tetris.LinesCount);

        protected override void DefineSlotParams()
        {
            Params.Add(new DefaultGraphicsSlotParams
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr>()
            });
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new Slot124SymbolEnumerator(slotColumns, slotRows, new List<Symbol>(), index => index);
        }

        protected override void DefineMapReels()
        {
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 40),
                new AlwaysActiveEngineDetector()));
        }
    }
}
