using System;
using System.Collections.Generic;
using TelmeRia.Core;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// A landing animator that shows the landing of its icons only on the reels where it can still lead to a win:
    /// the most icons each reel can stop with and the count that wins are its parameters, the reels are told by a
    /// <see cref="LandingCalculator"/> (made when first needed, so that a derived animator may make its own).
    /// </summary>
    public class ParametricLandingAnimator : BaseLandingAnimator
    {
        protected readonly int _minimumIconsToWin;
        protected readonly int[] _maxIconsOnReel;

        private LandingCalculator _landingCalculator;

        public ParametricLandingAnimator(ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconsOnReel,
            params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
            _minimumIconsToWin = minIconsToWin;
            _maxIconsOnReel = maxIconsOnReel;
        }

        protected LandingCalculator LandingCalculator =>
            _landingCalculator ??= CreateLandingCalculator(_maxIconsOnReel, _iconsIds, _minimumIconsToWin);

        protected virtual LandingCalculator CreateLandingCalculator(IList<int> maxLandingIconsOnReels, IList<int> iconsIds, int minIconsToWin)
        {
            return new LandingCalculator(maxLandingIconsOnReels, iconsIds, minIconsToWin);
        }

        protected override void CalculateLandingConditions(List<List<int>> viewReels)
        {
            LandingCalculator.ProcessViewReels(viewReels);
        }

        protected override bool IsLandingAllowedForReel(int reelIndex)
        {
            return LandingCalculator.IsLandingAllowed(reelIndex);
        }
    }
}
