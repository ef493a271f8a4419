/*
 * Writes a grid of icon ids straight into one reel engine's force-stopped entities by setting each
 * entity's drawable index component. It walks every reel of the engine, so iconsSet needs at least
 * ReelCount columns. On each reel it writes up to LineCount + 1 rows, stopping early on a shorter
 * column.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Entities;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot384.Icons
{
    public class Slot384IconSwitcher
    {
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot384IconSwitcher(IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
        }

        public void SetCurrentIconsForEngine(int reelEngineIndex, List<List<int>> iconsSet)
        {
            var reelEngine = _multiReelEngine.ReelEngines[reelEngineIndex];
            var iconIndex  = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            // One row beyond the lines is filled: with 4 lines, rows 0 to 4 are written when the
            // column has five ids.
            var iconsCount = reelEngine.ReelConfig.LineCount + 1;

            for (int reelIndex = 0; reelIndex < reelEngine.ReelConfig.ReelCount; reelIndex++)
            {
                for (int rowIndex = 0; rowIndex < iconsCount && rowIndex < iconsSet[reelIndex].Count; rowIndex++)
                {
                    int iconId = iconsSet[reelIndex][rowIndex];
                    reelEngine.GetForceStopedEntity(reelIndex, rowIndex).Set(iconIndex, iconId);
                }
            }
        }
    }
}
