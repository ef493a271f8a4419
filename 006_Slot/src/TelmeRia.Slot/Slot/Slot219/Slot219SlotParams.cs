using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot219.IconEnumerator;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot219
{
    /// <summary>
    /// Slot 219's engines: slot 178's (the regular 5x4 engine, four re-spin rows, the 5x4 animation engine, now the last)
    /// with the bonus reel (Slot219Constants.BonusReelEngineIndex, 5), a reel of four beside the five, which
    /// Slot219ReSpinStickyIconComponent reads as the sixth reel of the view and sticks its icons in re-spins. The bonus reel
    /// spins in the re-spins, as the re-spin rows do (a guess). The regular engine's icons come through slot 219's icon
    /// enumerator.
    /// </summary>
    internal class Slot219SlotParams : MultiEngineSlotParams
    {
        public const int AnimEngineIndex = 6;

        protected override Size ViewReelsSize => new Size(6, 4);

        public Slot219SlotParams() : base(5, 4)
        {
            FooterType = FooterType.BonusScatter;
            BonusIcons = new List<IconDescr>();
        }

        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        protected override void DefineSlotParams()
        {
            Params.Add(GetDefaultGraphicsSlotParam(5, 4));
            for (var row = 0; row < 4; row++)
            {
                Params.Add(GetDefaultGraphicsSlotParam(5, 1));
            }
            Params.Add(GetDefaultGraphicsSlotParam(1, 4));
            Params.Add(GetDefaultGraphicsSlotParam(5, 4));
        }

        private DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int reelCount, int rowsCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = reelCount,
                LineCount = rowsCount,
                ScatterIcons = new List<IconDescr> { new IconDescr(1, 1), new IconDescr(Slot219Constants.BonusReelScatterIconId, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(2, 1), new IconDescr(33, 1) },
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return engineIndex == Slot219Constants.RegularEngineIndex
                ? new Slot219IconEnumerator(slotColumns, slotRows, new Slot219IconReplaceRule())
                : base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);
        }

        protected override void DefineMapReels()
        {
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 4), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsInactivityEngineDetector()));
            for (var row = 0; row < 4; row++)
            {
                ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, row, 5, 1), ViewReelsSize, WinLinesMapping.Wrong,
                    new ReSpinsActivityEngineDetector()));
            }
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 1, 4), ViewReelsSize, WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));

            // the last mapping pays the regular engine's lines (as slot 178's)
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 4), ViewReelsSize,
                new WinLinesMapping(0, Slot219Constants.WinLinesCount), new AlwaysActiveEngineDetector()));
        }
    }
}
