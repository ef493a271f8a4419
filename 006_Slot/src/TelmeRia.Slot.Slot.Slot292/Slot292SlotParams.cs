/*
 * Describes this slot's layout: a 5 by 4 view, one graphics params entry with 4 lines plus its
 * scatter and wild icons, and one always-active reel mapping covering the whole view.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using Size = Monosyne.Size;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// Five reels across and four rows, matching ReelCount 5 and LineCount 4 below.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 4);

        public Slot292SlotParams() : base(-1, -1)
        {
            // This top-level scatter list holds 12, 13, 21 and 22. The per-engine graphics params
            // list only 12 and 13 as scatters and puts 21 and 22 among the wilds. Line providers
            // read the per-engine Params lists.
            ScatterIcons = new List<IconDescr>
            {
                new IconDescr(12, 1),
                new IconDescr(13, 1),
                new IconDescr(21, 1),
                new IconDescr(22, 1),
            };
        }

        protected override void DefineSlotParams()
        {
            ReelCount = 5;
            LineCount = 4;
            Params.Add(GetSymbolGraphicsSlotParams());
        }

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams() => new DefaultGraphicsSlotParams
        {
            ResourceConvention = new MultiEngineResourceNameConvention(),
            LineCount = 4,
            ScatterIcons = new List<IconDescr> { new IconDescr(12, 1), new IconDescr(13, 1)},
            WildIcons = new List<IconDescr> { new IconDescr(1, 1), new IconDescr(20, 1), new IconDescr(21, 1), new IconDescr(22, 1)},
        };

        public override IResourceNameConvention CreateResourceConvention() => new MultiEngineResourceNameConvention();

        protected override void DefineMapReels()
        {
            // Rectangle(ViewReelsSize) covers the full 5 by 4 view, so the single engine maps
            // every visible cell.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 50), new AlwaysActiveEngineDetector()));
        }
    }
}
