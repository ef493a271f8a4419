/*
 * Builds slot 141's reel layout: six engines, each with 5 reels and 3 lines, the same scatter,
 * wild and bonus icon descriptions, and one reel mapping per engine. Both Params and ReelMappings
 * are filled in the same order: the two engines on the regular detector, then SlotsCount engines
 * on the walking wild detector. The regular detector is an InActivityEngineDetector built on the
 * walking wild detector instance.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>
    /// The reels of slot 141: the regular engine and its anim engine show the 5x3 answer, the four slots of the walking
    /// wild free spins (engines 2..5) each show it while those free spins run.
    /// </summary>
    internal class Slot141SlotParams : MultiEngineWithAnimEngineSlotParams
    {
        private const int SlotsCount = 4;

        protected override Size ViewReelsSize => new Size(5, 3);

        public Slot141SlotParams()
            : base(1, 5, 3)
        {
            FooterType = FooterType.Free;
            // Scatter ids 1 and 18 are the same ids as Slot141Constants.ScatterIcons.
            ScatterIcons = new List<IconDescr> { new IconDescr(1, 1), new IconDescr(18, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(2, 1), new IconDescr(15, 1) };
            BonusIcons = new List<IconDescr>();
        }

        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        protected override void DefineSlotParams()
        {
            // This loop runs 2 + SlotsCount = 6 times, which matches the 2 + SlotsCount mappings
            // that DefineMapReels adds.
            for (var i = 0; i < 2 + SlotsCount; i++)
            {
                Params.Add(new DefaultGraphicsSlotParams
                {
                    ReelCount = 5,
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
            var walkingWild = new Slot141MultiSlotEngineDetector();
            var regular = new InActivityEngineDetector(walkingWild);
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), ViewReelsSize, WinLinesMapping.Wrong, regular));
            // Only this mapping gets a WinLinesMapping, (0, 50). The other five use
            // WinLinesMapping.Wrong.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), ViewReelsSize, new WinLinesMapping(0, 50), regular));
            for (var i = 0; i < SlotsCount; i++)
            {
                // Each of the four walking wild mappings covers the full 5x3 view reels area.
                ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), ViewReelsSize, WinLinesMapping.Wrong, walkingWild));
            }
        }
    }
}
