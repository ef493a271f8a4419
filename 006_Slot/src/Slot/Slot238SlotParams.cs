/*
 * Describes this slot's single reel layout: a view of 5 reels by 3 rows, one graphics parameter
 * set naming the scatter and wild icons, and one reel mapping that covers the whole view.
 */
using System.Collections.Generic;
using Monosyne;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238SlotParams : MultiEngineSlotParams
    {
        public Slot238SlotParams() : base(-1, -1)
        {
        }

        protected override Size ViewReelsSize => new Size(5, 3);

        protected override void DefineSlotParams()
        {
			Params.Add(GetSymbolGraphicsSlotParams());
		}

        private IGraphicsSlotParams GetSymbolGraphicsSlotParams()
        {
            // Icons 12 and 13 are marked as scatters and icon 1 as wild. The scatter animation
            // component reads these scatter indexes per engine through Params.
            return new DefaultGraphicsSlotParams
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                ScatterIcons = new List<IconDescr>
                {
					new IconDescr(12, 1),
					new IconDescr(13, 1)

				}, WildIcons = new List<IconDescr>
                {
					new IconDescr(1, 1)
                }
            };
        }
		  
		public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override void DefineMapReels()
        {			
            // The mapping rectangle is built from ViewReelsSize, so changing the view size also
            // resizes the mapped area.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 40), new AlwaysActiveEngineDetector()));
        }
    }
}
