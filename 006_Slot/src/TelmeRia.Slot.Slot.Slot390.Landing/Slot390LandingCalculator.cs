/*
 * Marks, for each reel, whether its visible icons include any of the tracked icon ids. The flags
 * are cleared first, so results never carry over between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot280.Landing.Calculator;

namespace TelmeRia.Slot.Slot.Slot390.Landing
{
    public class Slot390LandingCalculator : Slot280LandingCalculator
    {
        public Slot390LandingCalculator(IList<int> iconsCountPerReel, IList<int> iconIds, int minimumIconsToWin) : base(iconsCountPerReel, iconIds, minimumIconsToWin)
        {
        }
        
        public override void ProcessViewReels(List<List<int>> viewReels)
        {
            Array.Clear(_landingConditions,0, _landingConditions.Length);

            // Example: the tracked icon lands on reels 0, 1 and 3 of five. This loop sets 0 and 1
            // and stops at reel 2; the loop below sets 1 and 3. The result is true, true, false,
            // true, false.
            if (viewReels[0].Any(iconId => _iconIds.Contains(iconId)))
            {
                for (int i = 0; i < _landingConditions.Length; i++)
                {
                    if (viewReels[i].All(iconId => !_iconIds.Contains(iconId)))
                    {
                        break;
                    }
                    
                    _landingConditions[i] = true;
                }
            }
            
            // From reel 1 onward, each reel is flagged on its own, regardless of gaps. viewReels
            // must hold at least as many reels as there are flags.
            for (int reelIndex = 1; reelIndex < _landingConditions.Length; reelIndex++)
            {
                if (viewReels[reelIndex].Any(iconId => _iconIds.Contains(iconId)))
                {
                    _landingConditions[reelIndex] = true;
                }
            }
        }
    }
}
