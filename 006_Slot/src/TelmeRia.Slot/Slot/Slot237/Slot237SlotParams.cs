using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot237
{
    /// <summary>The reels of slot 237: one engine of 5x3 with 50 lines, like slot 211 whose jackpot it reuses (guess).</summary>
    internal class Slot237SlotParams : MultiEngineSlotParams
    {
        protected override Size ViewReelsSize => new Size(5, 3);

        public Slot237SlotParams() : base(-1, -1)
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
