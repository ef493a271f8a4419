/*
 * Replaces the shared landing rule with a run check: only consecutive reels from index 1 that show
 * a tracked icon are marked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot280.Landing.Calculator
{
    public class Slot280LandingCalculator : LandingCalculator
    {
        public Slot280LandingCalculator(IList<int> iconsCountPerReel, IList<int> iconIds, int minimumIconsToWin) : base(
            iconsCountPerReel, iconIds, minimumIconsToWin)
        {
        }

        public override void ProcessViewReels(List<List<int>> viewReels)
        {
            Array.Clear(_landingConditions, 0, _landingConditions.Length);
            // Index 0 is never set. If reels 1 and 2 hold a tracked icon, reel 3 does not and reel
            // 4 does, the result is F,T,T,F,F. viewReels needs at least as many reels as there are
            // conditions.
            for (int i = 1; i < _landingConditions.Length; i++)
            {
                if (!viewReels[i].Any(iconId => _iconIds.Contains(iconId)))
                {
                    break;
                }

                _landingConditions[i] = true;
            }
        }
    }
}
