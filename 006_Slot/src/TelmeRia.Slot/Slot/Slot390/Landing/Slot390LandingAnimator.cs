/*
 * Animates icon landings on one engine's reels for slot 390 through the parametric landing base,
 * with a landing calculator of slot 390's own. All reel, icon and count settings go straight to
 * the base constructor. The fast spin condition is looked up once, then checked again at every
 * reel stop, so switching fast spins on or off takes effect from the next reel that stops.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.LandingAnimator;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot390.Landing
{
    /// <summary>
    /// Slot 390's landing animator: lands by <see cref="Slot390LandingCalculator"/> (from the first reel on, or any later reel),
    /// and not in fast spins.
    /// </summary>
    internal class Slot390LandingAnimator : ParametricLandingAnimator
    {
        private readonly ICondition _fastSpinCondition;

        public Slot390LandingAnimator(IConditionProvider conditionProvider, ReelEngine reelEngine, int engineIndex,
            int gameSubTypeId, System.Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed,
            int minIconsToWin, int[] maxIconsOnReel, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
            // The condition is fetched by name once; its state is read later, at each reel stop,
            // not here.
            _fastSpinCondition = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        protected override void OnReelStopped(int reelIndex)
        {
            // Returning before the base call skips all of the base's handling for this reel, so no
            // landing runs for it while fast spins are on.
            if (_fastSpinCondition.IsSatisfied())
                return;

            base.OnReelStopped(reelIndex);
        }

        protected override LandingCalculator CreateLandingCalculator(IList<int> maxLandingIconsOnReels, IList<int> iconsIds, int minIconsToWin)
        {
            // Hands the per-reel maxima, icon ids and minimum win count to slot 390's calculator,
            // which then decides which landings count.
            return new Slot390LandingCalculator(maxLandingIconsOnReels, iconsIds, minIconsToWin);
        }
    }
}
