using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>The landing of slot 218's family's eggs: each egg lands on its own (one is enough), as 322's free spins landing.</summary>
    internal class Slot218EggsConditionalLandingAnimator : ConditionalLandingAnimator
    {
        protected override int MinimumLandingIconsToWin => 1;

        public Slot218EggsConditionalLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }
    }
}
