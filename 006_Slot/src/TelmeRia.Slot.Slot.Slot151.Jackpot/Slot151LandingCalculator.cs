/*
 * A landing calculator built with no icons that never reports a landing: view reels are not
 * processed and no icon is ever found on a reel.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot151.Jackpot
{
    internal class Slot151LandingCalculator : LandingCalculator
    {
        public Slot151LandingCalculator() : base(Array.Empty<int>(), new[] {0}, 0)
        {
        }

        public override void ProcessViewReels(List<List<int>> viewReels) { }

        protected override bool IsIconOnReel(List<List<int>> viewReels, int reelIndex, int lineIndex)
        {
            return false;
        }
    }
}
