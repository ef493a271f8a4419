/*
 * Landing animator that skips all landing handling on reel stop while fast spin is on, and
 * otherwise defers to the base animator.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot408.Landing
{
    internal class Slot408LandingAnimator : ParametricLandingAnimator
    {
        private readonly ICondition _isFastSpinEnabled;
        
        public Slot408LandingAnimator(
            IConditionProvider conditionProvider,
            ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconsOnReel,
            params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
            // The condition is resolved once by name here but evaluated on every reel stop.
            _isFastSpinEnabled = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        protected override void OnReelStopped(int reelIndex)
        {
            // Checked per stop, so turning fast spin on or off mid-spin affects only the reels
            // that stop afterwards.
            if (_isFastSpinEnabled.IsSatisfied())
            {
                return;
            }
            
            base.OnReelStopped(reelIndex);
        }
    }
}
