using TelmeRia.Shared.Slot.SlotCommon.Slot199;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot199
{
    /// <summary>
    /// Slot 199's reels: its regular slot (5 reels of 3 lines, game zone of the config's regular engine index) and its
    /// respins slot of the same size, each given the whole view reels (as 238's and 189's params map theirs).
    /// </summary>
    internal class Slot199SlotParams : MultiEngineSlotParams
    {
        private readonly Slot199Config _config;

        public Slot199SlotParams(Slot199Config config) : base(-1, -1)
        {
            _config = config;
        }

        protected override Size ViewReelsSize => new Size(5, 3);

        protected override void DefineSlotParams()
        {
            Params.Add(new DefaultGraphicsSlotParams { ResourceConvention = new MultiEngineResourceNameConvention() });
            Params.Add(new DefaultGraphicsSlotParams { ResourceConvention = new MultiEngineResourceNameConvention() });
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override void DefineMapReels()
        {
            ReelMappings.Add(new Slot199ReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 100),
                new ReSpinsInactivityEngineDetector(), _config?.RegularEngineIndex ?? 0));
            ReelMappings.Add(new Slot199ReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector(), _config?.RegularEngineIndex ?? 0, true));
        }
    }
}
