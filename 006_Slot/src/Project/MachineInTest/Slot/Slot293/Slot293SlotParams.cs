/*
 * Describes a multi-engine slot with a 5x3 visible grid: one base engine covers the whole grid,
 * and three engines each cover one row. DefineSlotParams adds the base graphics set first and then
 * one set per row. DefineMapReels adds the reel mappings in that same order, so entry 0 is the
 * base engine and entries 1 to 3 are rows 0 to 2. The row mappings use the injected activity
 * detector directly, while the base mapping wraps it in an InActivityEngineDetector.
 */
using System.Collections.Generic;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot293
{
    public class Slot293SlotParams : MultiEngineSlotParams
    {
        private readonly IActivityEngineDetector _detector;

        protected override Size ViewReelsSize => new Size(5, 3);

        public Slot293SlotParams(IActivityEngineDetector detector) : base(-1, -1)
        {
            _detector = detector;
        }
        
        protected override void DefineSlotParams()
        {
            ReelCount = 5;
            LineCount = 3;
            ScatterIcons = new List<IconDescr>()
            {
                new IconDescr(2, 1)
            };

            Params.Add(GetBaseGraphicsSlotParams());
            // LineCount is 3, so three row sets follow the base set, giving four entries that line
            // up with the four reel mappings.
            for (int i = 0; i < LineCount; i++)
            {
                Params.Add(GetRespinsGraphicsSlotParams());
            }
        }
        
        private IGraphicsSlotParams GetBaseGraphicsSlotParams()
        {
            return new DefaultGraphicsSlotParams()
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                ScatterIcons = new List<IconDescr>()
                {
                    new IconDescr(2, 1)
                }
            };
        }

        /// <summary>
        /// A row engine's graphics show a single line, and unlike the base set no scatter icons are
        /// given here.
        /// </summary>
        private IGraphicsSlotParams GetRespinsGraphicsSlotParams()
        {
            return new DefaultGraphicsSlotParams()
            {
                LineCount = 1,
                ResourceConvention = new MultiEngineResourceNameConvention()   
            };
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            return new MultiEngineResourceNameConvention();
        }

        protected override void DefineMapReels()
        {
            var baseGameDetector = new InActivityEngineDetector(new[] { _detector });
            // The base mapping covers the full 5x3 rectangle and is the only one given a working
            // win-line mapping.
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, new WinLinesMapping(1, 50), baseGameDetector));

            // Each row engine sees a 5x1 view. The rectangles at y 0, 1 and 2 cut the grid into
            // its three rows, and each is watched by the injected detector.
            var calculationViewReelSize = new Size(ReelCount, 1);
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, ReelCount, 1), calculationViewReelSize, WinLinesMapping.Wrong, _detector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 1, ReelCount, 1), calculationViewReelSize, WinLinesMapping.Wrong, _detector));
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 2, ReelCount, 1), calculationViewReelSize, WinLinesMapping.Wrong, _detector));
        }
    }
}
