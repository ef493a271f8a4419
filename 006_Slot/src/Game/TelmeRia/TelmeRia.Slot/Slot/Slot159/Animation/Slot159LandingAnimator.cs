/*
 * Slot 159's landing animator keeps one landed icon per drawable place after the parametric base
 * has collected them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot159.Animation
{
    /// <summary>
    /// Slot159's landing: a long icon covers the reel's places (Slot159Helper.ChangeSpinResult), so it lands once, from its
    /// first place.
    /// </summary>
    internal class Slot159LandingAnimator : ParametricLandingAnimator
    {
        public Slot159LandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, int minIconsToWin,
            int[] maxIconsOnReel, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin,
                maxIconsOnReel, iconsIds)
        {
        }

        protected override void AddLandingIcons(List<List<int>> viewReels)
        {
            base.AddLandingIcons(viewReels);

            foreach (var icons in _landedIcons)
            {
                // GroupBy keeps groups in first-seen order, so each list keeps its order. For
                // example, entries with drawable indexes 3, 3, 3, 7 become the first 3 and the 7.
                var first = icons.GroupBy(icon => icon.DrawableIndex).Select(group => group.First()).ToList();
                // Cleared and refilled in place, so the same list objects stay inside
                // _landedIcons.
                icons.Clear();
                icons.AddRange(first);
            }
        }
    }
}
