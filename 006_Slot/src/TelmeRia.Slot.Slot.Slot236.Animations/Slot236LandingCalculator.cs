/*
 * Decides for each reel whether its landing animation may play. A reel qualifies only when it is
 * filled entirely by one of the tracked icon ids.
 */
using System;
using System.Linq;
using TelmeRia.Slot.Components.LandingAnimator;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot236.Animations
{
    internal class Slot236LandingCalculator : LandingCalculator
    {
        public Slot236LandingCalculator(IList<int> iconsCountPerReel, IList<int> iconIds, int minimumIconsToWin)
            : base(iconsCountPerReel, iconIds, minimumIconsToWin)
        {
        }

        public override void ProcessViewReels(List<List<int>> viewReels)
        {
            for (int i = 0; i < viewReels.Count; i++)
            {
                // _landingConditions is indexed by reel, so it needs at least viewReels.Count
                // slots. A reel filled with any one of the ids sets its slot true.
                _landingConditions[i] = _iconIds.Any(iconId => viewReels.IsReelFullOf(i, iconId));
            }

            int lastReel = viewReels.Count - 1;
            // Array.IndexOf returns the first true, so the last reel is cleared only when no
            // earlier reel qualifies. With 5 reels [F,F,F,F,T] the first true is 4, which equals
            // lastReel, so reel 4 becomes false. With [T,F,F,F,T] the first true is 0, so reel 4
            // stays true.
            int indexOfLastPositive = Array.IndexOf(_landingConditions, true);
            if (indexOfLastPositive == lastReel)
            {
                _landingConditions[lastReel] = false;
            }
        }
    }
}
