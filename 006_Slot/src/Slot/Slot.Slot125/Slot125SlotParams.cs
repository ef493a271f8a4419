/*
 * Sets up slot 125 with two reel engines, both five reels wide: one with 3 rows and one with 5
 * rows. The base class calls the overrides to get parameter sets, reel mappings and an icon
 * enumerator per engine. The 3-row mapping uses the free-spins inactivity detector and the 5-row
 * mapping uses the free-spins activity detector.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;
using TelmeRia.Core.Lines;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot125
{
    /// <summary>
    /// Slot 125 SlotParams
    /// NOTE: One ReelEngine per type - 'Normal' and 'FreeSpin'
    /// </summary>
    class Slot125SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// Handed to every icon enumerator the base creates, for either engine.
        /// </summary>
        private readonly Slot125DenominationPanelComponent _denominationPanel;

        public Slot125SlotParams(Slot125DenominationPanelComponent denominationPanel) : base(-1, -1)
        {
            _denominationPanel = denominationPanel;

            FooterType = FooterType.Default;
            SuppressLinesChangedReDraw = true;
        }

        protected override void DefineSlotParams()
        {
            // Added in the same order as the reel mappings below, so LineCount 3 goes with the
            // 3-row mapping and 5 with the 5-row one. Both use five reels.
            Params.Add(GetSlotParams(3, 5));
            Params.Add(GetSlotParams(5, 5));
        }

        private DefaultGraphicsSlotParams GetSlotParams(int lineCount, int reelCount)
        {
            return new DefaultGraphicsSlotParams
            {
                LineCount = lineCount,
                ReelCount = reelCount,
                ScatterIcons = new List<IconDescr> { new IconDescr(1, 1), new IconDescr(34, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(2, 1), new IconDescr(18, 1) },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            return new Slot125IconEnumerator(slotColumns, slotRows, _denominationPanel);
        }

        protected override void DefineMapReels()
        {
            var reelRect0_3 = new Rectangle(0, 0, 5, 3);
            var reelRect0_5 = new Rectangle(0, 0, 5, 5);

            var view0_3 = new Size(5, 3);
            var view0_5 = new Size(5, 5);

            // Computed with Utils.Pow, using the row count as base and the reel count of 5 as
            // exponent. Each result is passed as the second argument of its WinLinesMapping.
            var icon0_3 = Utils.Pow(3, 5);
            var icon0_5 = Utils.Pow(5, 5);

            var fsWinLines0_3 = new WinLinesMapping(1, icon0_3);
            var fsWinLines0_5 = new WinLinesMapping(1, icon0_5);

            ReelMappings.Add(new MultiEngineReelMapping(
                reel: reelRect0_3,
                viewReels: view0_3,
                winLines: fsWinLines0_3,
                activityDetector: new FreeSpinsInactivityEngineDetector()));

            ReelMappings.Add(new MultiEngineReelMapping(
                reel: reelRect0_5,
                viewReels: view0_5,
                winLines: fsWinLines0_5,
                activityDetector: new FreeSpinsActivityEngineDetector()));
        }

        protected override Size ViewReelsSize
        {
            get { return new Size(0, 0); }
        }

        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            return null;
        }
    }
}
