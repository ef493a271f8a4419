using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// Tells on which reels the landing of the win icons (scatters, bonus icons) is shown: a reel where such an icon stops,
    /// as long as the icons stopped so far and the most the reels after it can hold still reach the count that wins.
    /// </summary>
    public class LandingCalculator
    {
        protected readonly IList<int> _iconsCountPerReel;
        protected readonly IList<int> _iconIds;
        protected readonly int _minimumIconsToWin;
        protected readonly bool[] _landingConditions;

        /// <param name="iconsCountPerReel">The most win icons each reel can stop with.</param>
        public LandingCalculator(IList<int> iconsCountPerReel, IList<int> iconIds, int minimumIconsToWin)
        {
            _iconsCountPerReel = iconsCountPerReel;
            _iconIds = iconIds;
            _minimumIconsToWin = minimumIconsToWin;
            _landingConditions = new bool[iconsCountPerReel.Count];
        }

        public virtual void ProcessViewReels(List<List<int>> viewReels)
        {
            Array.Clear(_landingConditions, 0, _landingConditions.Length);

            var found = 0;
            for (var reelIndex = 0; reelIndex < _landingConditions.Length && reelIndex < viewReels.Count; reelIndex++)
            {
                var onReel = Enumerable.Range(0, viewReels[reelIndex].Count).Count(lineIndex => IsIconOnReel(viewReels, reelIndex, lineIndex));
                var stillPossible = _iconsCountPerReel.Skip(reelIndex + 1).Sum();
                _landingConditions[reelIndex] = onReel > 0 && found + onReel + stillPossible >= _minimumIconsToWin;
                found += onReel;
            }
        }

        public bool IsLandingAllowed(int reelIndex)
        {
            return reelIndex >= 0 && reelIndex < _landingConditions.Length && _landingConditions[reelIndex];
        }

        /// <summary>Whether a win icon stopped at that cell.</summary>
        protected virtual bool IsIconOnReel(List<List<int>> viewReels, int reelIndex, int lineIndex)
        {
            return _iconIds.Contains(viewReels[reelIndex][lineIndex]);
        }
    }
}
