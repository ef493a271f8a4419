/*
 * Builds the reel layout parameters for this slot from one config object: grid size, scatter and
 * wild icon lists, resource naming and a single reel mapping. The base class calls the Define and
 * Create overrides, and each of them reads the config captured in the constructor, so they all
 * describe one grid of ReelCount columns by LineCount rows.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot340;

internal class Slot340SlotParams : MultiEngineSlotParams
{
    private readonly Slot340SlotConfig _config;

    public Slot340SlotParams(Slot340SlotConfig config) : base(config.ReelCount, config.LineCount)
    {
        _config = config;
        // The same scatter and wild icon ids are set here on the base and again in GetSlotParams,
        // so a change to the icon set must be made in both places.
        base.ScatterIcons = new List<IconDescr>
        {
           new(_config.ScatterIconId, 1),
           new(_config.ScatterRetriggerIconId, 1),
        };
        base.WildIcons = new List<IconDescr>
        {
            new(_config.WildIconId, 1),
            new(_config.WildX2IconId, 1),
            new(_config.WildX3IconId, 1),
        };
    }

    public override IResourceNameConvention CreateResourceConvention() => 
        new SeparatedResourceNameConvention();

    protected override void DefineSlotParams()
    {
        Params.Add(GetSlotParams());
    }

    protected override void DefineMapReels()
    {
        // The rectangle starts at 0,0 and spans the full grid, so this one mapping covers every
        // cell.
        ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, _config.ReelCount, _config.LineCount),
            ViewReelsSize, new WinLinesMapping(1, 80), new AlwaysActiveEngineDetector()));
    }

    protected override DefaultReelsConfig CreateReelsConfig(int engineIndex, ContainerNode iconHolder, Vector2D symbolSize, IGraphicsSlotParams currentParams)
    {
        // The reel area size is the symbol size times the grid size. For example, 5 reels by 3
        // lines with 100 by 120 symbols gives 500 by 360, anchored at the icon holder's position.
        return new DefaultReelsConfig(new Vector2D(iconHolder.TransformModel.Position),
            new Vector2D(symbolSize.X * currentParams.ReelCount, symbolSize.Y * currentParams.LineCount),
            symbolSize, currentParams.ReelCount, currentParams.LineCount);
    }

    protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
    {
        return new DefaultIconEnumerator(_config.ReelCount, _config.LineCount);
    }

    protected override Size ViewReelsSize => new(_config.ReelCount, _config.LineCount);

    private DefaultGraphicsSlotParams GetSlotParams()
    {
        return new DefaultGraphicsSlotParams
        {
            ReelCount = _config.ReelCount,
            LineCount = _config.LineCount,
            BonusIcons = new List<IconDescr>(),
            ScatterIcons = new List<IconDescr>
            {
                new(_config.ScatterIconId, 1),
                new(_config.ScatterRetriggerIconId, 1),
            },
            WildIcons = new List<IconDescr>
            {
                new(_config.WildIconId, 1),
                new(_config.WildX2IconId, 1),
                new(_config.WildX3IconId, 1),
            },
            ResourceConvention = new SeparatedResourceNameConvention() 
        };
    }
}
