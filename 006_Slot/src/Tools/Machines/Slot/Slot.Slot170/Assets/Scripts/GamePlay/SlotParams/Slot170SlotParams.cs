/*
 * Defines the reel layout of this slot as six reel engines over a 5-reel by 4-row view.
 * DefineSlotParams gives each engine its row count, and DefineMapReels, in the same order, places
 * it in the view and chooses when it is active. Engine 0 is the full regular grid and is inactive
 * during respins. Engines 1–4 each show one row and are active during respins. Engine 5 spans the
 * full view and is always active.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot170
{
    internal class Slot170SlotParams : MultiEngineSlotParams
    {
        private const int ReelCount = 5;
        private const int LineCount = 4;
        /// <summary>
        /// The view is 5 reels by 4 rows, and every mapping below positions itself within it.
        /// </summary>
        protected override Size ViewReelsSize => new Size(ReelCount, LineCount);

        public Slot170SlotParams() : base(ReelCount, LineCount)
        {
            FooterType = FooterType.BankSlotFooter;
            // The slot-level bonus icon list is empty, and each engine's params also have none.
            BonusIcons = new List<IconDescr>();
        }

        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

        /// <summary>
        /// The order sets the engine indexes: 0 and 5 have four rows, and 1–4 have one row each.
        /// This lines up with RegularEngineIndex 0 and AnimEngineIndex 5.
        /// </summary>
        protected override void DefineSlotParams()
        {
            Params.Add(GetDefaultGraphicsSlotParam(4));
            Params.Add(GetDefaultGraphicsSlotParam(1));
            Params.Add(GetDefaultGraphicsSlotParam(1));
            Params.Add(GetDefaultGraphicsSlotParam(1));
            Params.Add(GetDefaultGraphicsSlotParam(1));
            Params.Add(GetDefaultGraphicsSlotParam(4));
        }

        /// <summary>
        /// Every engine gets the same scatter id (1) and wild ids (2, 3, 25). Only the row count
        /// differs.
        /// </summary>
        private DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int rowsCount)
            => new DefaultGraphicsSlotParams
            {
                ReelCount = ReelCount,
                LineCount = rowsCount,
                ScatterIcons = new List<IconDescr>
                {
                    new IconDescr(Slot170Constants.ScatterIconId)
                },
                WildIcons = new List<IconDescr>
                {
                    new IconDescr(Slot170Constants.WildIconId),
                    new IconDescr(Slot170Constants.StickyIconId),
                    new IconDescr(Slot170Constants.TrasformedWildIconId)
                },
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };

        protected override void DefineMapReels()
        {
            // Engine 0 covers the whole view and uses the respin inactivity detector, the
            // counterpart of the row engines' detector.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, ReelCount, LineCount),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsInactivityEngineDetector()));

            // Engines 1–4 each take one row, (0, r, 5, 1) for row r, so engine r+1 shows row r.
            // The sticky-icon component relies on this when it calls GetAnimationEngine(row + 1).
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, ReelCount, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));

            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 1, ReelCount, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 2, ReelCount, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 3, ReelCount, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()));

            // Engine 5 covers the full view and always stays active. It is the only mapping here
            // whose win-line mapping is not Wrong.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, ReelCount, LineCount),
                ViewReelsSize,
                new WinLinesMapping(0, 50),
                new AlwaysActiveEngineDetector()));
        }
    }
}
