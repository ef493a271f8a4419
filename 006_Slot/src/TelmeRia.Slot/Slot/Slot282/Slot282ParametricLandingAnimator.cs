using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot282
{
    /// <summary>
    /// Slot 282's landing: its landing icons stand stacked, so a reel counts once however many of its rows the icon
    /// covers (the module gives one icon a reel as the most each reel holds). Counting a reel once is a guess from
    /// those counts and the slot's stacked icons.
    /// </summary>
    internal class Slot282ParametricLandingAnimator : ParametricLandingAnimator
    {
        public Slot282ParametricLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, int minIconsToWin,
            int[] maxIconsOnReel, params int[] iconsIds) : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter,
            playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
        }

        protected override LandingCalculator CreateLandingCalculator(IList<int> maxLandingIconsOnReels, IList<int> iconsIds,
            int minIconsToWin)
        {
            return new Slot282LandingCalculator(maxLandingIconsOnReels, iconsIds, minIconsToWin);
        }
    }

    internal class Slot282LandingCalculator : LandingCalculator
    {
        public Slot282LandingCalculator(IList<int> iconsCountPerReel, IList<int> iconIds, int minimumIconsToWin)
            : base(iconsCountPerReel, iconIds, minimumIconsToWin)
        {
        }

        public override void ProcessViewReels(List<List<int>> viewReels)
        {
            Array.Clear(_landingConditions, 0, _landingConditions.Length);

            var found = 0;
            for (var reelIndex = 0; reelIndex < _landingConditions.Length && reelIndex < viewReels.Count; reelIndex++)
            {
                var onReel = viewReels[reelIndex].Any(_iconIds.Contains) ? 1 : 0;
                var stillPossible = _iconsCountPerReel.Skip(reelIndex + 1).Sum();
                _landingConditions[reelIndex] = onReel > 0 && found + onReel + stillPossible >= _minimumIconsToWin;
                found += onReel;
            }
        }
    }
}
