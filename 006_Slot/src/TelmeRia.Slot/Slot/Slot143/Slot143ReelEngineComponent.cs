/*
 * Creates each reel engine from the multi-engine environment's per-index lists (render objects,
 * icon models, reel configs and icon enumerators), so every list needs an entry for each index.
 * Index 0 gets the regular column heights and any other index the free spins heights. Each engine
 * gets its own offset calculator and is initialized before it is returned.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>The reel engines of slot 143: the regular (0) and free spins (1) rhombus reels.</summary>
    internal class Slot143ReelEngineComponent : MultiEngineReelEngineComponent
    {
        protected override ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            return new Slot143ReelEngine(
                    environment.Game,
                    environment.MultiIconRenderObjects[index],
                    environment.MultiAnimIconRenderObjects[index],
                    environment.MultiIconModels[index],
                    environment.MultiReelsConfigs[index],
                    environment.MultIconEnumerators[index],
                    index == 0 ? Slot143Constants.ReelsColumnsHeight : Slot143Constants.FsReelsColumnsHeight,
                    new Slot143ReelEngineOffsetCalculator())
                .Initialize();
        }
    }
}
