using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Entities;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot273.Icons
{
    /// <summary>
    /// Puts the given icons on the stopped reels of one engine of the multi engine slot.
    /// </summary>
    public class Slot273IconsSwitcher
    {
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot273IconsSwitcher(IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
        }

        public void SetCurrentIconsForEngine(int reelEngineIndex, List<List<int>> iconsSet)
        {
            var reelEngine = _multiReelEngine.ReelEngines[reelEngineIndex];
            var iconIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            var iconsCount = reelEngine.ReelConfig.LineCount + 1;

            for (int reelIndex = 0; reelIndex < reelEngine.ReelConfig.ReelCount; reelIndex++)
            {
                for (int rowIndex = 0; rowIndex < iconsCount; rowIndex++)
                {
                    int iconId = iconsSet[reelIndex][rowIndex];
                    reelEngine.GetForceStopedEntity(reelIndex, rowIndex).Set(iconIndex, iconId);
                }
            }
        }
    }
}
