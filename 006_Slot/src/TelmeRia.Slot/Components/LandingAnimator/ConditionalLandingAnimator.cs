using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// A landing animator for icons that stop at most once on a reel (scatters, bonus icons): the landing is shown on a
    /// reel while the icons stopped so far and the reels still to stop can reach MinimumLandingIconsToWin.
    /// </summary>
    public class ConditionalLandingAnimator : ParametricLandingAnimator
    {
        protected virtual int MinimumLandingIconsToWin => 3;

        protected override int MinIconsToWin => MinimumLandingIconsToWin;

        public ConditionalLandingAnimator(ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed,
            params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, 0,
                Enumerable.Repeat(1, reelEngine.ReelConfig.ReelCount).ToArray(), iconsIds)
        {
        }
    }
}
