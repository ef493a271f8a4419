/*
 * Lays out Slot269's reels as one full view grid plus three single-row engines, and supplies the
 * icon enumerator that recolors chips by feature bet. Four graphics params are added: one of
 * ReelCount by 3 rows and three of 1 row, matching in count and height the four reel mappings
 * defined after them. The first mapping covers the whole ReelCount by LineCount area with win
 * lines and an inactivity-wrapped detector. Each later mapping takes one row with
 * WinLinesMapping.Wrong and the raw detector.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot269.FeatureBet;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot269
{
    internal class Slot269SlotParams : MultiEngineWithAnimEngineSlotParams
    {
        private readonly IActivityEngineDetector _detector;
        private readonly ISlot269ChipsConfig _chipsConfig;
        private readonly Slot269BetManager _betManager;

        /// <summary>
        /// Icons touch with no gap, and the view is exactly ReelCount by LineCount cells.
        /// </summary>
        protected override float DistanceBetweenIcons => 0;
        protected override Size ViewReelsSize => new Size(ReelCount, LineCount);

        public Slot269SlotParams(IActivityEngineDetector respinDetector, ISlot269ChipsConfig chipsConfig, Slot269BetManager betManager) : base(-1, 5, 3)
        {
            _detector = respinDetector;
            _chipsConfig = chipsConfig;
            _betManager = betManager;
            FooterType = FooterType.Hybrid;
        }
        
        public override IResourceNameConvention CreateResourceConvention()
        {
            return new SeparatedResourceNameConvention();
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetDefaultGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(1));
            Params.Add(GetDefaultGraphicsSlotParam(1));
            Params.Add(GetDefaultGraphicsSlotParam(1));
        }

        protected override void DefineMapReels()
        {
            var inActivityEngineDetector = new InActivityEngineDetector(_detector);
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, LineCount), ViewReelsSize, new WinLinesMapping(1, 50), inActivityEngineDetector));
            // Rows 0, 1 and 2 each become a ReelCount by 1 engine, so the second mapping below
            // starts at y 1.
            var engineReelsSize = new Size(ReelCount, 1);
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, 1), engineReelsSize, WinLinesMapping.Wrong, _detector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, ReelCount, 1), engineReelsSize, WinLinesMapping.Wrong, _detector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, ReelCount, 1), engineReelsSize, WinLinesMapping.Wrong, _detector));
        }
        
        private DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int rowsCount)
        {
            return new DefaultGraphicsSlotParams
            {
                LineCount = rowsCount,
                ReelCount = ReelCount,
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention(),
            };
        }

        /// <summary>
        /// Each engine gets its own enumerator sized by its columns and rows, and all of them share
        /// one chips config and one bet manager.
        /// </summary>
        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new Slot269IconEnumerator(slotColumns, slotRows, _chipsConfig, _betManager);
        }
    }
}
