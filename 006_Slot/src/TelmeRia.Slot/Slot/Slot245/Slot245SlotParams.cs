using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>
    /// The reel engines of slot 245 (and 288): the regular reels (5 x 3, with the win lines) and the re-spins' field of
    /// fallen icons over them (5 x 3, a guess: nothing in the sources tells its size), shown in the re-spins only.
    /// </summary>
    internal class Slot245SlotParams : MultiEngineSlotParams
    {
        private readonly Slot245Config _config;

        public Slot245SlotParams(Slot245Config config) : base(5, 3)
        {
            _config = config;
            FooterType = FooterType.WithTotalWinWithoutLines;
        }

        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        protected override void DefineSlotParams()
        {
            Params.Add(GetGameParams());
            Params.Add(GetGameParams());
        }

        private IGraphicsSlotParams GetGameParams()
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = ReelCount,
                LineCount = LineCount,
                ScatterIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override void DefineMapReels()
        {
            var size = new Size(ReelCount, LineCount);
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, LineCount), size,
                new WinLinesMapping(1, 50), new ReSpinsInactivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, LineCount), size,
                WinLinesMapping.Wrong, new ReSpinsActivityEngineDetector()));
        }
    }
}
