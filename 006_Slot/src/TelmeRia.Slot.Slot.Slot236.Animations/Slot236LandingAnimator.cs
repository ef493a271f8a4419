/*
 * Landing animator that keeps the behaviour of ConditionalLandingAnimator but swaps in
 * Slot236LandingCalculator, so the full-reel landing rule applies.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot236.Animations
{
    internal class Slot236LandingAnimator : ConditionalLandingAnimator
    {
        public Slot236LandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            System.Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }

        /// <summary>
        /// Override of the calculator hook. The base arguments are forwarded unchanged to the
        /// Slot236 calculator.
        /// </summary>
        protected override LandingCalculator CreateLandingCalculator(IList<int> maxLandingIconsOnReels, IList<int> iconsIds, int minIconsToWin)
        {
            return new Slot236LandingCalculator(maxLandingIconsOnReels, iconsIds, minIconsToWin);
        }
    }
}
