using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot278
{
    /// <summary>
    /// The parameters of slots 278 and 279: two engines, the regular reels (active out of respins) and the respins
    /// field (active in respins, the last one included), each of its config's size, in the order of their engine
    /// indexes (the regular engine first).
    /// </summary>
    public class Slot278SlotParams : MultiEngineSlotParams
    {
        private readonly ISlot278Config _config;

        public Slot278SlotParams(ISlot278Config config) : base(-1, -1)
        {
            _config = config;
        }

        protected override Size ViewReelsSize => _config.RegularSlotSize.ToMonosyneSize();

        protected override void DefineSlotParams()
        {
            Params.Add(CreateParams(_config.RegularSlotSize.ToMonosyneSize()));
            Params.Add(CreateParams(_config.ReSpinSlotSize.ToMonosyneSize()));
        }

        protected override void DefineMapReels()
        {
            var regularSize = _config.RegularSlotSize.ToMonosyneSize();
            var reSpinSize = _config.ReSpinSlotSize.ToMonosyneSize();

            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, regularSize.Width, regularSize.Height), regularSize,
                new WinLinesMapping(1, 50), new ReSpinsInactivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, reSpinSize.Width, reSpinSize.Height), reSpinSize,
                new WinLinesMapping(1, 50), new ReSpinsActivityEngineDetector()));
        }

        private static IGraphicsSlotParams CreateParams(Size size)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = size.Width,
                LineCount = size.Height,
                BonusIcons = new List<IconDescr>(),
                WildIcons = new List<IconDescr>(),
                ScatterIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
    }
}
