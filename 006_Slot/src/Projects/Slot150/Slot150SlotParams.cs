/*
 * Defines the layout of six reel engines that share one 20-by-3 view grid: a five-column main
 * engine followed by five three-column mini engines. The constructor sets the bonus, scatter and
 * wild icon lists that every engine's params reuse. DefineSlotParams and DefineMapReels add
 * entries in the same engine order, so index i in Params matches index i in ReelMappings.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150SlotParams : MultiEngineSlotParams
    {
        protected override Size ViewReelsSize { get; }

        public Slot150SlotParams() : base(5, 3)
        {
            // Width 20 is the main engine's 5 columns plus five mini engines of 3 columns each.
            ViewReelsSize = new Size(20, 3);
            BonusIcons = new List<ReelsEngine.IconDescr>
            {
                new ReelsEngine.IconDescr(0, 1),
                new ReelsEngine.IconDescr(15, 1)
            };
            ScatterIcons = new List<ReelsEngine.IconDescr>
            {
                new ReelsEngine.IconDescr(1, 1)
            };
            WildIcons = new List<ReelsEngine.IconDescr>
            {
                new ReelsEngine.IconDescr(2, 1)
            };
        }

        protected override void DefineSlotParams()
        {
            // Order must match DefineMapReels: the 5-column entry is the main engine, then one
            // 3-column entry per mini engine.
            Params.Add(GetDefaultGraphicsSlotParam(5));
            Params.Add(GetDefaultGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(3));
        }

        /// <summary>
        /// Every engine gets a LineCount of 3 and the same icon lists; only the column count
        /// differs.
        /// </summary>
        protected virtual DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int columnsCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = columnsCount,
                LineCount = 3,
                ScatterIcons = ScatterIcons,
                WildIcons = WildIcons,
                BonusIcons = BonusIcons,
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override void DefineMapReels()
        {
            // Icon ids 0 through 16, since Enumerable.Range takes a start and a count.
            var mainEngineRange = Enumerable.Range(0, 17);
            

            // Rectangles tile the view grid by x offset: 0 for the 5-column main engine, then 5,
            // 8, 11, 14 and 17 for the 3-column mini engines, ending at column 20.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), 
                ViewReelsSize, 
                new WinLinesMapping(1, 40), 
                new IconsRangeEngineDetector(mainEngineRange.ToArray())));
            
            // WinLinesMapping numbers run on from the main engine's 1 and 40: each mini engine
            // takes the next number, 41 to 45, with 1.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 3, 3), 
                ViewReelsSize, 
                new WinLinesMapping(41, 1),
                new IconsRangeEngineDetector(new []{26, 27, 28, 29, 30, 31})));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(8, 0, 3, 3), 
                ViewReelsSize, 
                new WinLinesMapping(42, 1),
                new IconsRangeEngineDetector(new []{18, 19, 20, 21, 22, 23})));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(11, 0, 3, 3), 
                ViewReelsSize, 
                new WinLinesMapping(43, 1),
                new IconsRangeEngineDetector(new []{54, 55, 56, 57, 58, 59, 60})));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(14, 0, 3, 3), 
                ViewReelsSize, 
                new WinLinesMapping(44, 1),
                new IconsRangeEngineDetector(new []{44, 45, 46, 47, 48, 49, 50})));
            
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(17, 0, 3, 3), 
                ViewReelsSize, 
                new WinLinesMapping(45, 1),
                new IconsRangeEngineDetector(new []{34, 35, 36,37, 38, 39, 40})));
        }
    }
}
