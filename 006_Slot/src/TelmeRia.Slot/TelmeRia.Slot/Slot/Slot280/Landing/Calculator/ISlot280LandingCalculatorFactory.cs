/*
 * Builds a LandingCalculator from per-reel maximum landing counts, the icon ids to track, and the
 * minimum icon count needed to win.
 */
using TelmeRia.Slot.Components.LandingAnimator;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Landing.Calculator
{
    public interface ISlot280LandingCalculatorFactory
    {
        LandingCalculator CreateLandingCalculator(
            IList<int> maxLandingIconsOnReels,
            IList<int> iconsIds,
            int minIconsToWin);
    }
}
