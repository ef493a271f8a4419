/*
 * Gives slot 240 one reel grid of its config's size to the multi engine base. DefineSlotParams
 * adds a single graphics params entry whose only wild is the config's wild icon. DefineMapReels
 * maps that whole grid onto a view of the same size, with an always-active engine detector.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot240;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Size = Monosyne.Size;

namespace TelmeRia.Slot.Slot.Slot240
{
    /// <summary>The parameters of slot 240: one engine of its config's reels and lines, as 248's (which came after it).</summary>
    public class Slot240SlotParams : MultiEngineSlotParams
    {
        private readonly Slot240Config _config;

        public Slot240SlotParams(Slot240Config config) : base(config.ReelCount, config.LineCount)
        {
            _config = config;
        }

        protected override Size ViewReelsSize => new Size(_config.ReelCount, _config.LineCount);

        protected override void DefineSlotParams()
        {
            // The bonus and scatter lists are empty, so this entry names neither kind of icon.
            Params.Add(new DefaultGraphicsSlotParams
            {
                ReelCount = _config.ReelCount,
                LineCount = _config.LineCount,
                BonusIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr> { new IconDescr(_config.WildIconId, 1) },
                ResourceConvention = new MultiEngineResourceNameConvention(),
                ScatterIcons = new List<IconDescr>()
            });
        }

        protected override void DefineMapReels()
        {
            // The rectangle starts at the origin and spans ReelCount by LineCount, matching
            // ViewReelsSize; a 5 by 3 config gives a 5 by 3 rectangle and view.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Monosyne.Rectangle(0, 0, _config.ReelCount, _config.LineCount), ViewReelsSize,
                new WinLinesMapping(1, 40), new AlwaysActiveEngineDetector()));
        }
    }
}
