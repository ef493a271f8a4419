/*
 * Marks which reels should play a landing animation for the current view. A run of flagged reels
 * starts at reel 0 only if reel 0 holds a scatter icon. Separately, any reel after the first that
 * holds a wild icon is flagged. The results are written into the inherited _landingConditions
 * array, one flag per reel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot280.Landing.Calculator;
using TelmeRia.Slot.Slot.Slot384.Configs;

namespace TelmeRia.Slot.Slot.Slot384.Landing
{
    public class Slot384LandingCalculator : Slot280LandingCalculator
    {
        private readonly Slot384IconsConfig _iconsConfig;

        public Slot384LandingCalculator(IList<int> iconsCountPerReel, IList<int> iconIds, int minimumIconsToWin, Slot384IconsConfig iconsConfig) : 
            base(iconsCountPerReel, iconIds, minimumIconsToWin)
        {
            _iconsConfig = iconsConfig;
        }

        public override void ProcessViewReels(List<List<int>> viewReels)
        {
            // Clearing first means no flag from the previous view survives. The method expects
            // viewReels to have at least as many columns as there are flags.
            Array.Clear(_landingConditions, 0, _landingConditions.Length);

            // Определение выигрышей на основной колоне
            if (viewReels[0].Any(iconId => _iconsConfig.ScatterIcons.Contains(iconId)))
            {
                // Reel 0 must also hold one of _iconIds to be flagged. Example: if reels 0 and 1
                // match but reel 2 does not, flags 0 and 1 are set and the run stops.
                for (int i = 0; i < _landingConditions.Length; i++)
                {
                    if (!viewReels[i].Any(iconId => _iconIds.Contains(iconId)))
                        break;

                    _landingConditions[i] = true;
                }
            }

            // Определение выигрышей на всех кроме основной колонок
            for (var i = 1; i < _landingConditions.Length; i++)
            {
                // This loop adds to the run and never clears a flag. It starts at index 1, so reel
                // 0 is flagged only by the scatter run.
                if (viewReels[i].Any(iconId => _iconsConfig.WildIcons.Contains(iconId)))
                {
                    _landingConditions[i] = true;
                }
            }
        }
    }
}
