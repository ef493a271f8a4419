/*
 * Configures a slot whose visible grid is five reels by four rows, driven by five engines. The
 * constructor sets the footer and the icon roles. DefineSlotParams adds one graphics parameter set
 * per engine. DefineMapReels places each engine on the grid: four engines each take one row, and a
 * fifth takes the whole grid and alone carries win lines. Both lists are filled in the same order.
 */
namespace TelmeRia.Slot.Slot.Slot112;

using System.Collections.Generic;
using MultiEngine;
using MultiEngine.ActivityDetectors;
using Monosyne;
using ReelsEngine;
using SlotCommon;

internal class Slot112SlotParams : MultiEngineWithAnimEngineSlotParams
{
    /// <summary>
    /// Every rectangle in DefineMapReels lies inside this 5-wide, 4-tall area.
    /// </summary>
    protected override Size ViewReelsSize => new Size(5, 4);

    public Slot112SlotParams()
        : base(4, 5, 4)
    {
        FooterType = FooterType.FiveByOneByFour;
        
        // Icon 11 is the scatter and icon 0 is the wild; GetDefaultGraphicsSlotParam repeats the
        // same descriptors in every per-engine set.
        ScatterIcons = new List<IconDescr>() {new IconDescr(11, 1)};
        WildIcons = new List<IconDescr>() {new IconDescr(0, 1)};
        BonusIcons = new List<IconDescr>();
    }

    public override IResourceNameConvention CreateResourceConvention()
    {
        return new SeparatedResourceNameConvention();
    }

    protected override void DefineSlotParams()
    {
        // Four one-line sets come first, then one four-line set, matching the mapping order in
        // DefineMapReels.
        Params.Add(GetDefaultGraphicsSlotParam(1));
        Params.Add(GetDefaultGraphicsSlotParam(1));
        Params.Add(GetDefaultGraphicsSlotParam(1));
        Params.Add(GetDefaultGraphicsSlotParam(1));
        Params.Add(GetDefaultGraphicsSlotParam(4));
    }

    private DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int rowsCount)
    {
        // The rowsCount argument becomes LineCount, and every set has five reels.
        var slotParam = new DefaultGraphicsSlotParams
        {
            ReelCount = 5,
            LineCount = rowsCount,
            ScatterIcons = new List<IconDescr>() {new IconDescr(11, 1)},
            WildIcons = new List<IconDescr>() {new IconDescr(0, 1)},
            BonusIcons = new List<IconDescr>(),
            ResourceConvention = new MultiEngineResourceNameConvention()
        };

        return slotParam;
    }

    /// <summary>
    /// Defines mapping of reels and win-lines with multi-engine mechanics
    /// </summary>
    protected override void DefineMapReels()
    {
        // Each rectangle is (x, y, width, height): the first four each cover one full row, rows 0
        // to 3 in turn, and get WinLinesMapping.Wrong in place of a line range.
        ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 1), ViewReelsSize, WinLinesMapping.Wrong));
        ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, 5, 1), ViewReelsSize, WinLinesMapping.Wrong));
        ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, 5, 1), ViewReelsSize, WinLinesMapping.Wrong));
        ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 3, 5, 1), ViewReelsSize, WinLinesMapping.Wrong));
        // Only this mapping spans the full 5x4 grid and is given a win-line mapping, built from 0
        // and 40.
        ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 4), ViewReelsSize, new WinLinesMapping(0, 40)));
    }
}
