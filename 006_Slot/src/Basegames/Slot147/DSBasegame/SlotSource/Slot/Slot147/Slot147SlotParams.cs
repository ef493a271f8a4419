/*
 * Defines the slot's reel layout as a single 5-reel by 3-line engine with a base footer and redraw
 * on line changes suppressed. It lists the scatter and wild icon ids, and icon 23 is in both
 * lists. It supplies Slot147IconEnumerator and maps the whole 5×3 view to one always-active engine
 * using a WinLinesMapping of 1 and 243.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using System.Collections.Generic;
using static Monosyne.Rectangle;

namespace TelmeRia.Slot.Slot.Slot147;

internal class Slot147SlotParams : MultiEngineSlotParams
{
    public Slot147SlotParams() : base(-1, -1)
    {
        this.FooterType = FooterType.Base;
        this.SuppressLinesChangedReDraw = true;
    }

    protected override void DefineSlotParams()
    {
        this.Params.Add(this.GetSlotParams(3, 5));
    }

    /// <summary>
    /// Argument order is lines then reels, so DefineSlotParams' call with 3 and 5 matches
    /// ViewReelsSize's width of 5 and height of 3.
    /// </summary>
    protected DefaultGraphicsSlotParams GetSlotParams(int lineCount, int reelCount)
    {
        return new DefaultGraphicsSlotParams
        {
            LineCount = lineCount,
            ReelCount = reelCount,
            ScatterIcons = new List<IconDescr> { new(1, 1), new(19, 1), new(23, 1) },
            WildIcons = new List<IconDescr> { new(2, 1), new(21, 1), new(16, 1), new(17, 1), new(22, 1), new(23, 1) },
            ResourceConvention = new MultiEngineResourceNameConvention()
        };
    }

    protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
    {
        // The engine index is ignored, and every engine gets an enumerator sized only by columns
        // and rows.
        return new Slot147IconEnumerator(slotColumns, slotRows);
    }

    protected override void DefineMapReels()
    {
        // The rectangle starts at 0,0 and spans all 5 columns and 3 rows, so this single mapping
        // covers the entire view.
        ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), ViewReelsSize, new WinLinesMapping(1, 243), new AlwaysActiveEngineDetector()));
    }

    protected override Size ViewReelsSize
    {
        get => new(5, 3);
    }
}
