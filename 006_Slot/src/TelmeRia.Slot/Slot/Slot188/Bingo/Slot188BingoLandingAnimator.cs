using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot188.Bingo
{
    /// <summary>The landing of slot 188's bingo ball icon: each ball that lands plays, one alone is enough (as 184's gong).</summary>
    internal class Slot188BingoLandingAnimator : ConditionalLandingAnimator
    {
        protected override int MinimumLandingIconsToWin => 1;

        public Slot188BingoLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }
    }
}
