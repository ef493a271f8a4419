/*
 * Describes this slot's grid to the multi-engine layout: one engine with a 5-reel by 3-row view, a
 * horizontal footer, and win lines numbered 1 to 50. DefineSlotParams registers a single graphics
 * params entry. DefineMapReels maps the whole grid to that view with a detector that keeps the
 * engine always active.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Slot.Slot223
{
    internal class Slot223SlotParams : MultiEngineSlotParams
    {
        #region Properties

        protected override Size ViewReelsSize => new Size(Slot223Constants.ReelCount, Slot223Constants.LineCount);
        #endregion

        #region .ctor

        public Slot223SlotParams() : base(-1, -1)
        {
            FooterType = FooterType.Horizontal;
        }

        #endregion

        #region Methods

        protected override void DefineSlotParams()
        {
            // Line count is passed before reel count, matching GetSlotParams' parameter order.
            Params.Add(GetSlotParams(Slot223Constants.LineCount, Slot223Constants.ReelCount));
        }

        private DefaultGraphicsSlotParams GetSlotParams(int lineCount, int reelCount)
        {
            return new DefaultGraphicsSlotParams { LineCount = lineCount, ReelCount = reelCount, ResourceConvention = new MultiEngineResourceNameConvention() };
        }

        protected override void DefineMapReels()
        {
            // The source rectangle starts at 0,0 and spans all 5 reels and 3 lines, so the one
            // engine covers the full view.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, Slot223Constants.ReelCount, Slot223Constants.LineCount),
                ViewReelsSize,
                new WinLinesMapping(1, Slot223Constants.WinLinesCount),
                new AlwaysActiveEngineDetector()));
        }

        #endregion
    }
}
