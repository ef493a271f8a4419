/*
 * Decides for each reel whether landing animations may play for the configured icons. Reel 0
 * always may. Reel 1 may only if reel 0 shows icon id 28, and the later reels may only if both
 * reels 0 and 1 show it.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core;
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot119.Jackpot
{
    internal class Slot119JackpotLandingAnimator: BaseLandingAnimator
    {
        /// <summary>
        /// One flag per reel, sized from the reel configuration and read by
        /// IsLandingAllowedForReel.
        /// </summary>
        private readonly bool[] _landingConditions;

        public Slot119JackpotLandingAnimator(ReelEngine reelEngine, 
            int engineIndex, 
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed, 
            params int[] iconsIds) : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
        {
            _landingConditions = new bool[reelEngine.ReelConfig.ReelCount];
        }

        protected override void CalculateLandingConditions(List<List<int>> viewReels)
        {
            // Clears flags from the previous spin before working them out again.
            for (var i = 0; i < _landingConditions.Length; i++)
            {
                _landingConditions[i] = false;
            }

            _landingConditions[0] = true;
            
            // For example, icon 28 on reel 0 but not on reel 1 with five reels gives true, true,
            // false, false, false.
            if(viewReels[0].IndexOf(28) < 0) return;
            _landingConditions[1] = true;

            if(viewReels[1].IndexOf(28) < 0) return;
            for (var i = 2; i < _landingConditions.Length; i++)
            {
                _landingConditions[i] = true;
            }
        }

        protected override bool IsLandingAllowedForReel(int reelIndex)
        {
            return _landingConditions[reelIndex];
        }
    }
}
