using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// A landing animator that shows the landing of the win icons only where it can still lead to a win: its
    /// <see cref="LandingCalculator"/> (made from the most icons each reel can hold and the count that wins) tells for each
    /// reel of the coming view reels whether the landing is shown. A slot may give its own calculator.
    /// </summary>
    public class ParametricLandingAnimator : BaseLandingAnimator
    {
        private readonly int _minIconsToWin;
        private readonly int[] _maxIconsOnReel;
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
            _minIconsToWin = minIconsToWin;
            _maxIconsOnReel = maxIconsOnReel;
        }

        /// <summary>How many win icons win.</summary>
        protected virtual int MinIconsToWin => _minIconsToWin;

        // Made on first use: a derived slot's calculator may need what its own constructor sets. Where no most icons
        // per reel are given, each reel can hold as many as its rows.
        protected LandingCalculator LandingCalculator =>
            _landingCalculator ?? (_landingCalculator = CreateLandingCalculator(
                _maxIconsOnReel ?? Enumerable.Repeat(_reelEngine.ReelConfig.LineCount, _reelEngine.ReelConfig.ReelCount).ToArray(),
                _iconsIds, MinIconsToWin));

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
