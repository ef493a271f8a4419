/*
 * This factory gives animators the Slot280LandingCalculator, so the landing rule becomes a run of
 * consecutive reels from index 1.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot280.Landing.Calculator
{
    public class Slot280WHCalculatorFactory: ISlot280LandingCalculatorFactory
    {
        public LandingCalculator CreateLandingCalculator(IList<int> maxLandingIconsOnReels, IList<int> iconsIds, int minIconsToWin)
        {
            return new Slot280LandingCalculator(maxLandingIconsOnReels, iconsIds, minIconsToWin);
        }
    }
}
