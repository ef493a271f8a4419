/*
 * Describes this machine's reel layout as six engine configurations over one 5x4 view.
 * DefineSlotParams adds six graphics parameter sets, all with five reels, scatter id 1 and wild
 * ids 2 and 33. Their row counts are 4, then 1 four times, then 4 again. DefineMapReels adds six
 * mappings in the same shape. The first is a full grid active only outside respins, the next four
 * are one-row strips active during respins, and the last is a full grid that is always active and
 * is the only one given paylines.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot178
{
    class Slot178SlotParams : MultiEngineSlotParams
    {
        protected override Size ViewReelsSize => new Size(5, 4);

        public Slot178SlotParams():base(5, 4)
        {
            FooterType = FooterType.BonusScatter;

            // Bonus icons are empty here and in every per-engine parameter set.
            BonusIcons = new List<IconDescr>();
        }

        public override IResourceNameConvention CreateResourceConvention() => new SeparatedResourceNameConvention();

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
        /// Only the row count differs between sets. Each call creates new lists and a new resource
        /// convention.
        /// </summary>
        private DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int rowsCount)
        {
            return new DefaultGraphicsSlotParams()
            {
                ReelCount = 5,
                LineCount = rowsCount,
                ScatterIcons = new List<IconDescr>() { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr>() { new IconDescr(2, 1), new IconDescr(33, 1) },
                BonusIcons = new List<IconDescr>(),
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }
        
        protected override void DefineMapReels()
        {
            // The whole 5x4 view, active only while respins are inactive.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 4),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsInactivityEngineDetector()
            ));
            
            // Each strip covers one row of the 5x4 view, rows 0 to 3 in turn, and is active only
            // during respins.
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()
            ));
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 1, 5, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()
            ));
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 2, 5, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()
            ));
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 3, 5, 1),
                ViewReelsSize,
                WinLinesMapping.Wrong,
                new ReSpinsActivityEngineDetector()
            ));           
            
            // OrderedList of mappings has major impact on payline determines so last reel mapping 
            // pays only for paylines on regular engine
            ReelMappings.Add(new MultiEngineReelMapping(
                new Rectangle(0, 0, 5, 4),
                ViewReelsSize,
                new WinLinesMapping(0, 1 * 50),
                new AlwaysActiveEngineDetector()
            ));
        }
    }
}
