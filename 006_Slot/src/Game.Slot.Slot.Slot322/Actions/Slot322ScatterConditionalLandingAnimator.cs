/*
 * Scatter landing animator that takes all of its behaviour from ConditionalLandingAnimator and
 * only sets the minimum landing icon count to two.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot322
{
    internal class Slot322ScatterConditionalLandingAnimator : ConditionalLandingAnimator
    {
        protected override int MinimumLandingIconsToWin => 2;

        /// <summary>
        /// The params array lets callers list several icon ids inline. Every argument goes to the
        /// base constructor unchanged.
        /// </summary>
        public Slot322ScatterConditionalLandingAnimator(
            ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed,
            params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {

        }
    }
}
