using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot242.IconEnumerator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot242;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot242
{
    /// <summary>
    /// The parameters of slot 242: the regular engine (its reels and lines, showing the fake pig and wild icons as
    /// Slot242IconEnumerator turns them) and the respin lines after it, one engine of one line each, which show the
    /// view reels' lines in the respins (as 252's respin lines, written after it).
    /// </summary>
    internal class Slot242SlotParams : MultiEngineSlotParams
    {
        private readonly Slot242Config _slotConfig;

        public Slot242SlotParams(Slot242Config slotConfig)
            : base(slotConfig.Regular.ReelCount, slotConfig.Regular.LineCount)
        {
            _slotConfig = slotConfig;
            FooterType = FooterType.WithTotalWinWithoutLines;
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetGameParams(ReelCount, LineCount));
            for (var i = 0; i < _slotConfig.Respins.RespinLinesCount; i++)
            {
                Params.Add(GetGameParams(ReelCount, 1));
            }
        }

        private static IGraphicsSlotParams GetGameParams(int reelsCount, int linesCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelsCount,
                LineCount = linesCount,
                ScatterIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return engineIndex == _slotConfig.Regular.RegularEngineIndex
                ? new Slot242IconEnumerator(_slotConfig)
                : new DefaultIconEnumerator(slotColumns, slotRows);
        }

        protected override void DefineMapReels()
        {
            var viewReels = new Size(ReelCount, LineCount);
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, LineCount), viewReels,
                new WinLinesMapping(1, 50), new ReSpinsInactivityEngineDetector()));
            for (var line = 0; line < _slotConfig.Respins.RespinLinesCount; line++)
            {
                ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, line, ReelCount, 1), viewReels,
                    WinLinesMapping.Wrong, new ReSpinsActivityEngineDetector()));
            }
        }
    }
}
