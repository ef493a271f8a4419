/*
 * Adds no behaviour of its own: every argument goes unchanged to RhombusSlotReelEngine. That
 * includes the list of per-column heights and the offset calculator, which
 * Slot143ReelEngineComponent chooses for each engine index.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>The rhombus reels of slot 143 (its wild activator reads their columns' heights).</summary>
    internal class Slot143ReelEngine : RhombusSlotReelEngine
    {
        public Slot143ReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject,
            IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator, IReadOnlyList<int> reelsHeight,
            IRhombusReelEngineOffsetCalculator offsetCalculator)
            : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, reelsHeight, offsetCalculator)
        {
        }
    }
}
