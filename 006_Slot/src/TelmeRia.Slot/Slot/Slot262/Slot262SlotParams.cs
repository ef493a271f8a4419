/*
 * Sets up slot 262 as one regular engine over the whole grid and one single-line engine per row.
 * Each engine has its own graphics params and its own reel mapping. DefineSlotParams and
 * DefineMapReels both add the regular engine first and then one entry per row, in the same row
 * order. The icon enumerator is chosen per engine index.
 */
using System.Collections.Generic;
using Monosyne;
using ReelsEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot262;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot262.IconEnumerator;

namespace TelmeRia.Slot.Slot.Slot262
{
    /// <summary>
    /// The reel engines of slot 262: 0 the regular reels, 1-3 the respin rows (one a row, as slot 137's, whose sticky
    /// icons and respin counter 262's builder adds). The regular reels' icons come from 262's icon enumerator.
    /// </summary>
    internal class Slot262SlotParams : MultiEngineSlotParams
    {
        private readonly Slot262Config _slotConfig;
        private readonly FeatureBetFeatureManager _betManager;

        /// <summary>
        /// Every mapping, the regular one and each row, projects into this same ReelCount by
        /// LineCount view.
        /// </summary>
        protected override Size ViewReelsSize => new Size(ReelCount, LineCount);

        public Slot262SlotParams(Slot262Config slotConfig, FeatureBetFeatureManager betManager)
        {
            _slotConfig = slotConfig;
            _betManager = betManager;
            ReelCount = slotConfig.ReelCount;
            LineCount = slotConfig.LineCount;
            FooterType = FooterType.WithTotalWinWithoutLines;
            UseGlobalProviderFactory = true;
        }

        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        protected override void DefineSlotParams()
        {
            // The regular engine has all LineCount lines, and the config's scatter icon is its
            // only scatter.
            Params.Add(GetGameParams(LineCount, new List<IconDescr> { new IconDescr(_slotConfig.ScatterIconId, 1) }));

            for (var line = 0; line < LineCount; line++)
            {
                // Each row engine is one line high and has no scatter icons; for example,
                // LineCount 3 gives four Params entries in all.
                Params.Add(GetGameParams(1, new List<IconDescr>()));
            }
        }

        private IGraphicsSlotParams GetGameParams(int linesCount, List<IconDescr> scatterIcons)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = ReelCount,
                LineCount = linesCount,
                ScatterIcons = scatterIcons,
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            // Only the engine whose index equals the config's RegularEngineIndex gets 262's
            // enumerator. That enumerator takes the same config through three of its interfaces,
            // plus the feature bet manager. Every other engine gets the base enumerator.
            return engineIndex == _slotConfig.RegularEngineIndex
                ? new Slot262IconEnumerator(_slotConfig, _slotConfig, _slotConfig, _betManager)
                : base.CreateIconEnumerator(engineIndex, slotColumns, slotRows);
        }

        protected override void DefineMapReels()
        {
            // This single respins-activity detector is shared by all the row mappings. The regular
            // mapping gets a respins-inactivity detector of its own.
            var reSpinActivityDetector = new ReSpinsActivityEngineDetector();

            // Regular reels
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, LineCount), ViewReelsSize, new WinLinesMapping(1, 50),
                new ReSpinsInactivityEngineDetector()));

            // Respin rows
            for (var line = 0; line < LineCount; line++)
            {
                ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, line, ReelCount, 1), ViewReelsSize, WinLinesMapping.Wrong,
                    reSpinActivityDetector));
            }
        }
    }
}
