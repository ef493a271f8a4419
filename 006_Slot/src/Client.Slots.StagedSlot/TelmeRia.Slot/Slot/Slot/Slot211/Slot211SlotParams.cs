/*
 * Describes this slot's reel layout: one parameter set with line count 3 and reel count 5, and one
 * reel mapping that covers the full 5×3 view from the origin, with WinLinesMapping(1, 50) and an
 * engine detector that keeps it always active. The constructor also selects footer Type2.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot211
{
    internal class Slot211SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// The mapping rectangle in DefineMapReels spans the same 5×3 area as this size.
        /// </summary>
        protected override Size ViewReelsSize => new Size(5, 3);

        public Slot211SlotParams() : base(-1, -1)
        {
            FooterType = FooterType.Type2;
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetSlotParams(3, 5));
        }

        private DefaultGraphicsSlotParams GetSlotParams(int lineCount, int reelCount)
        {
            return new DefaultGraphicsSlotParams
            {
                LineCount = lineCount,
                ReelCount = reelCount,
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override void DefineMapReels()
        {
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 3),
                ViewReelsSize,
                new WinLinesMapping(1, 50),
                new AlwaysActiveEngineDetector()));
        }
    }
}
