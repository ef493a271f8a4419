/*
 * Declares the layout of a six-engine machine: one main engine of 5 reels and five mini engines of
 * 3 reels each. Every engine has a LineCount of 3 and the same scatter, wild and bonus icon
 * descriptors. DefineMapReels places the engines side by side in a 20-by-3 view, each with its own
 * win-line range and its own icon index list for its engine detector. Params and ReelMappings are
 * both in engine order, so index 0 is the main engine, which is what readers of
 * Params[0].ReelCount rely on.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118SlotParams : MultiEngineSlotParams
    {
        /// <summary>
        /// Scatter icon 1, wild icon 2 and bonus icons 0 and 15. GetDefaultGraphicsSlotParam
        /// repeats the same descriptors for each engine.
        /// </summary>
        public Slot118SlotParams()
            : base(5, 3)
        {
            ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(2, 1) };
            BonusIcons = new List<IconDescr>
                {
                    new IconDescr(0, 1),
                    new IconDescr(15, 1)
                };
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetDefaultGraphicsSlotParam(5));
            Params.Add(GetDefaultGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(3));
            Params.Add(GetDefaultGraphicsSlotParam(3));
        }

        /// <summary>
        /// Virtual, so a subclass can change the per-engine parameters. Here only the column count
        /// differs between engines.
        /// </summary>
        protected virtual DefaultGraphicsSlotParams GetDefaultGraphicsSlotParam(int columnsCount)
        {
            return new DefaultGraphicsSlotParams
            {
                ReelCount = columnsCount,
                LineCount = 3,
                ScatterIcons = new List<IconDescr> { new IconDescr(1, 1) },
                WildIcons = new List<IconDescr> { new IconDescr(2, 1) },
                BonusIcons = new List<IconDescr>
                {
                    new IconDescr(0, 1),
                    new IconDescr(15, 1)
                },
                ResourceConvention = new MultiEngineResourceNameConvention()
            };
        }

        protected override void DefineMapReels()
        {
            // The rectangles tile the view without gaps: x 0-4 for the main engine, then 5-7,
            // 8-10, 11-13, 14-16 and 17-19, so 5 + 5×3 = 20 columns, matching ViewReelsSize. Each
            // WinLinesMapping's first argument follows on from the previous pair: 1 + 40 = 41,
            // then 42 through 45. The icon index lists of the six detectors do not overlap.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 3), ViewReelsSize, new WinLinesMapping(1, 40), new IconsRangeEngineDetector(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 })));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(5, 0, 3, 3), ViewReelsSize, new WinLinesMapping(41, 1), new IconsRangeEngineDetector(new[] { 18, 19, 20, 21, 22, 23 })));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(8, 0, 3, 3), ViewReelsSize, new WinLinesMapping(42, 1), new IconsRangeEngineDetector(new[] { 26, 27, 28, 29, 30, 31 })));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(11, 0, 3, 3), ViewReelsSize, new WinLinesMapping(43, 1), new IconsRangeEngineDetector(new[] { 34, 35, 36, 37, 38, 39, 40 })));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(14, 0, 3, 3), ViewReelsSize, new WinLinesMapping(44, 1), new IconsRangeEngineDetector(new[] { 44, 45, 46, 47, 48, 49, 50 })));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(17, 0, 3, 3), ViewReelsSize, new WinLinesMapping(45, 1), new IconsRangeEngineDetector(new[] { 54, 55, 56, 57, 58, 59, 60 })));
        }

        /// <summary>
        /// 20 wide and 3 high, the same height as every mapping rectangle.
        /// </summary>
        protected override Size ViewReelsSize
        {
            get
            {
                return new Size(20, 3);
            }
        }
    }
}
