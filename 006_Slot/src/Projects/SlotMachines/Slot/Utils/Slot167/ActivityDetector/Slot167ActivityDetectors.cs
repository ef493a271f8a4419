/*
 * Two activity detectors for the Slot167 multi-engine view. The regular engine is active when no
 * visible icon is a featured scatter. The scatter engine is active when the top-left icon is a
 * featured scatter and the current response's scatter win line contains the configured index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;

namespace TelmeRia.Slot.Slot.Slot167.ActivityDetector
{
    internal class Slot167RegularEngineActivityDetector : IActivityEngineDetector
    {
        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            // Empty reels give true, because All returns true when there are no elements.
            return viewReels.SelectMany(i => i).All(i => !Slot167Constants.FeaturedScatterIconIds.Contains(i));
        }
    }

    internal class Slot167ScatterActivityDetector : IActivityEngineDetector
    {
        private readonly int _winLineIconIndex;

        public Slot167ScatterActivityDetector(int winLineIconIndex)
        {
            _winLineIconIndex = winLineIconIndex;
        }

        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            // Empty viewReels make the viewReels[0][0] lookup throw; the win-line check runs only
            // when the first test passes.
            return Slot167Constants.FeaturedScatterIconIds.Contains(viewReels[0][0]) &&
                   Slot167Helper.IsScatterWinLineContains(current, _winLineIconIndex);
        }
    }
}
