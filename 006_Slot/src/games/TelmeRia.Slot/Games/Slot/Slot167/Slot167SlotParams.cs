/*
 * Lays out game 167 as 21 reel engines. Engine 0 covers the whole 5x4 grid, with win lines mapped
 * by WinLinesMapping(1, 50) and the regular activity detector. Engines 1 to 20 each cover one
 * cell, in row-major order, with a scatter activity detector and a wrong win-line mapping. Params
 * and ReelMappings are filled in the same engine order, so the first entry of each describes the
 * full grid. Every engine gets a Slot167IconEnumerator whose regular engine index is 0.
 */
using System.Linq;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.Slot.Slot167.ActivityDetector;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167SlotParams : MultiEngineSlotParams
    {
        public Slot167SlotParams():base(-1, -1)
        {
            ReelCount = 5;
            LineCount = 4;
        }

        private Size SingleEngineSize => new Size(1, 1);
        protected override Size ViewReelsSize => new Size(5, 4);

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, int slotColumns, int slotRows)
        {
            var slotParams = Params[engineIndex];
            return new Slot167IconEnumerator(0, engineIndex, slotParams.ReelCount, slotParams.LineCount);
        }

        /// <summary>
        /// The default engine is 5 reels by 4 lines and a cell engine is 1 by 1. Both list every id
        /// in ScatterIconIds as a scatter icon.
        /// </summary>
        private DefaultGraphicsSlotParams GetSlotParams(bool isDefault)
        {
            return new DefaultGraphicsSlotParams
            {
                ResourceConvention = new MultiEngineResourceNameConvention(),
                LineCount = isDefault ? 4 : 1,
                ReelCount = isDefault ? 5 : 1,
                ScatterIcons = Slot167Constants.ScatterIconIds.Select(i => new IconDescr(i, 1)).ToList(),
            };
        }

        protected override void DefineSlotParams()
        {
            Params.Add(GetSlotParams(true));
            // i runs from 1 to 20, adding 20 cell params after the default one, 21 in all.
            for (int i = 1; i < 21; ++i)
            {
                Params.Add(GetSlotParams(false));
            }
        }

        protected override void DefineMapReels()
        {
            var defaultSize = ViewReelsSize;
            ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(0, 0, 5, 4), defaultSize, new WinLinesMapping(1, 50), new Slot167RegularEngineActivityDetector()));

            var entitySize = SingleEngineSize;
            var winLinesMapping = WinLinesMapping.Wrong;

            // detectorId counts 0 to 19 in row-major order. The cell at row r and column c gets
            // detector r*5+c and ends up as engine r*5+c+1, the same numbering used by
            // Slot167Helper.
            int detectorId = 0;
            for (int row = 0; row < defaultSize.Height; ++row)
            {
                for (int col = 0; col < defaultSize.Width; ++col)
                {
                    var detector = new Slot167ScatterActivityDetector(detectorId++);
                    var rect = new Rectangle(col, row, entitySize.Width, entitySize.Height);
                    ReelMappings.Add(new MultiEngineReelMapping(rect, entitySize, winLinesMapping, detector));
                }
            }
        }

        /// <summary>
        /// Cell engines get a config at the icon holder's position, with symbolSize passed for both
        /// size arguments and a grid taken from their 1x1 params.
        /// </summary>
        protected override DefaultReelsConfig CreateReelsConfig(int engineIndex, ContainerNode iconHolder, Vector2D symbolSize, IGraphicsSlotParams currentParams)
        {
            if (engineIndex == 0)
            {
                return base.CreateReelsConfig(engineIndex, iconHolder, symbolSize, currentParams);
            }

            return new DefaultReelsConfig(iconHolder.TransformModel.Position,
                symbolSize,
                symbolSize,
                currentParams.ReelCount,
                currentParams.LineCount);
        }
    }
}
