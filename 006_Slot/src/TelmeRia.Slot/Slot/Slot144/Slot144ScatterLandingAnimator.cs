using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot144
{
    /// <summary>
    /// The landing of the scatters: a reel's scatter lands (with its animation, sound and stop delay) only while
    /// the scatters can still make a feature, that is while the scatters on the reels before it and the reels
    /// left (this one with them) can still come to the three scatters a feature needs.
    /// </summary>
    internal class Slot144ScatterLandingAnimator : BaseLandingAnimator
    {
        private const int ScattersForFeature = 3;

        private readonly List<bool> _allowedReels = new List<bool>();

        public Slot144ScatterLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
        }

        protected override void CalculateLandingConditions(List<List<int>> viewReels)
        {
            _allowedReels.Clear();
            var scattersBefore = 0;
            for (var reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
            {
                var reelsLeft = viewReels.Count - reelIndex;
                _allowedReels.Add(scattersBefore + reelsLeft >= ScattersForFeature);
                if (viewReels[reelIndex].Any(icon => Array.IndexOf(_iconsIds, icon) >= 0))
                {
                    scattersBefore++;
                }
            }
        }

        protected override bool IsLandingAllowedForReel(int reelIndex)
        {
            return reelIndex >= _allowedReels.Count || _allowedReels[reelIndex];
        }
    }
}
