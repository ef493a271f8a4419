/*
 * Describes the reel layout for the multi-engine framework: one parameter set, a five-by-three
 * view, and one reel mapping that covers the whole view and is always active.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot196;

internal class Slot196SlotParams : MultiEngineSlotParams
{
    protected override Size ViewReelsSize => new Size(Slot196Constants.ReelCount, Slot196Constants.LineCount);

    public Slot196SlotParams() : base(-1, -1)
    {
        FooterType = FooterType.TopRightTransparent;
    }

    protected override void DefineSlotParams()
    {
        Params.Add(
            GetSlotParams(
                Slot196Constants.LineCount, Slot196Constants.ReelCount));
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
        // The mapping rectangle starts at column 0, row 0 and spans all five reels and three
        // lines, so the single engine owns every view cell.
        ReelMappings.Add(
            new MultiEngineReelMapping(
                new Rectangle(0, 0, Slot196Constants.ReelCount, Slot196Constants.LineCount), ViewReelsSize,
                new WinLinesMapping(1, 50),
                new AlwaysActiveEngineDetector()));
    }
}
