/*
 * Describes slot 143 as two engines over one 6-reel, 3-row layout. The constructor sets the footer
 * and the icon lists, DefineSlotParams adds one graphics entry per engine that reuses those lists,
 * and DefineMapReels maps both engines onto the whole view, each with its own free spins detector.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>
    /// The reels of slot 143: engine 0 the regular reels, engine 1 the free spins reels (its switcher flips them), both
    /// showing the 6x3 answer.
    /// </summary>
    internal class Slot143SlotParams : MultiEngineSlotParams
    {
        public Slot143SlotParams()
            : base(6, 3)
        {
            FooterType = FooterType.Free;
            ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) };
            // The same list instances set here are handed to both engines in DefineSlotParams, so
            // a change to one of them reaches both engines.
            WildIcons = new List<IconDescr> { new IconDescr(2, 1) };
            // An empty list rather than null, so both engines get a bonus list with no icons in
            // it.
            BonusIcons = new List<IconDescr>();
        }

        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        protected override void DefineSlotParams()
        {
            // Two passes give two entries in Params, matching the two reel mappings added in
            // DefineMapReels.
            for (var i = 0; i < 2; i++)
            {
                Params.Add(new DefaultGraphicsSlotParams
                {
                    ReelCount = 6,
                    LineCount = 3,
                    ScatterIcons = ScatterIcons,
                    WildIcons = WildIcons,
                    BonusIcons = BonusIcons,
                    ResourceConvention = new MultiEngineResourceNameConvention()
                });
            }
        }

        protected override void DefineMapReels()
        {
            // Both mappings cover the full 6x3 rectangle with the same line mapping, so the two
            // engines differ only in their detector.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 6, 3), ViewReelsSize, new WinLinesMapping(0, 50), new FreeSpinsInactivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 6, 3), ViewReelsSize, new WinLinesMapping(0, 50), new FreeSpinsActivityEngineDetector()));
        }
    }
}
