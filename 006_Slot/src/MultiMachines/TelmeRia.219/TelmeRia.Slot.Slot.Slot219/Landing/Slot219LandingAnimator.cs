/*
 * Landing animator that turns off landing animations on every reel while the denomination panel
 * reports a low denomination. When the denomination is high, the base per-reel rules apply.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot219.Landing
{
    internal class Slot219LandingAnimator : ParametricLandingAnimator
    {
        private readonly Slot178DenominationPanelComponent _denominationPanel;

        public Slot219LandingAnimator(
            ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconsOnReel,
            Slot178DenominationPanelComponent denominationPanel,
            params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
            _denominationPanel = denominationPanel;
        }

        protected override bool IsLandingAllowedForReel(int reelIndex)
        {
            // The panel is asked on each reel check, so a bet change affects the next landing
            // without rebuilding the animator.
            if (!_denominationPanel.IsHighDenomination())
            {
                return false; 
            }

            return base.IsLandingAllowedForReel(reelIndex);
        }
    }
}
