/*
 * Landing animator for this slot. It passes every constructor argument straight to the parametric
 * base and changes only the landing calculator, which it supplies as a Slot280LandingCalculator.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot280.Landing.Calculator;

namespace TelmeRia.Slot.Slot.Slot367.Landing
{
    internal class Slot367LandingAnimator : ParametricLandingAnimator
    {
        public Slot367LandingAnimator(
            ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            System.Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconsOnReel,
            params int[] iconsIds) :
            base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
        }

        /// <summary>
        /// The per-reel maximums, the icon ids and the minimum icons to win reach the Slot280
        /// calculator unchanged.
        /// </summary>
        protected override LandingCalculator CreateLandingCalculator(IList<int> maxLandingIconsOnReels,
            IList<int> iconsIds, int minIconsToWin)
        {
            return new Slot280LandingCalculator(maxLandingIconsOnReels, iconsIds, minIconsToWin);
        }
    }
}
