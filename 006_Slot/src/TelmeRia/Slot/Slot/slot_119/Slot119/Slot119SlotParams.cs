/*
 * Describes a five-engine layout over a 10 by 6 view made of four 5 by 3 quadrants, with engines 0
 * and 1 both mapped to the top-left quadrant. Engine 0 uses FreeSpinsInactivityEngineDetector and
 * engines 1 to 4 use FreeSpinsActivityEngineDetector.
 */
using Monosyne;
using Monosyne.Ext;

using ReelsEngine;

using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot119
{
    public class Slot119SlotParams : MultiEngineSlotParams
    {
        public Slot119SlotParams() : base(5, 3)
        {
        }

        protected override void DefineSlotParams()
        {
            // Five identical entries, one for each reel mapping below, each with 5 reels and 3
            // lines.
            Params.Add(GetSlotParams());
            Params.Add(GetSlotParams());
            Params.Add(GetSlotParams());
            Params.Add(GetSlotParams());
            Params.Add(GetSlotParams());
        }

        private DefaultGraphicsSlotParams GetSlotParams() => new DefaultGraphicsSlotParams
        {
            LineCount = 3,
            ReelCount = 5,
            ResourceConvention = new MultiEngineResourceNameConvention()
        };

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // engineIndex is ignored, so every engine gets a Slot119IconEnumerator sized to its
            // own columns and rows.
            return new Slot119IconEnumerator(slotColumns, slotRows, 16);
        }

		protected override void DefineMapReels()
		{
            // Rectangles are x, y, width, height inside the 10 by 6 view. The first win-line
            // argument steps by 40 per quadrant (1, 41, 81, 121), and both top-left engines share
            // 1.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 3),
                ViewReelsSize,
                new WinLinesMapping(1, 40),
                new FreeSpinsInactivityEngineDetector() as IActivityEngineDetector));

            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 3),
                ViewReelsSize,
                new WinLinesMapping(1, 40),
                new FreeSpinsActivityEngineDetector() as IActivityEngineDetector));


            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(5, 0, 5, 3),
                ViewReelsSize,
                new WinLinesMapping(41, 40),
				new FreeSpinsActivityEngineDetector() as IActivityEngineDetector));


            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 3, 5, 3),
                ViewReelsSize,
                new WinLinesMapping(81, 40),
				new FreeSpinsActivityEngineDetector() as IActivityEngineDetector));

            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(5, 3, 5, 3),
                ViewReelsSize,
                new WinLinesMapping(121, 40),
                new FreeSpinsActivityEngineDetector() as IActivityEngineDetector));
        }

        /// <summary>
        /// Two quadrants across make 10 columns and two down make 6 rows.
        /// </summary>
        protected override Size ViewReelsSize => new Size(10, 6);
    }
}
