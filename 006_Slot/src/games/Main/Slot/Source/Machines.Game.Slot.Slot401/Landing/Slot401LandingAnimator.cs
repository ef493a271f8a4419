/*
 * Landing animator that shakes the screen for the landing reel before running the base landing
 * animation. All other construction arguments go straight to ParametricLandingAnimator. Its
 * constructor order is what Slot401ParametricLandingAnimationComponent.GetParameters produces.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot401.Features.Shake;
using Monosyne;
using Monosyne.Common;
using Monosyne.Components;
using Monosyne.Entities;
using ReelsEngine;
using Slots.Common.Machines;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.Landing
{
    using ReelEngine = TelmeRia.Core.ReelEngine;

    internal class Slot401LandingAnimator : ParametricLandingAnimator
    {
        private readonly Slot401SlotShakeAnimationProvider _shakeAnimationProvider;

        public Slot401LandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, 
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed, int minIconsToWin, int[] maxIconsOnReel,
            Slot401SlotShakeAnimationProvider shakeAnimationProvider,
            params int[] iconsIds) : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, 
            playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
            _shakeAnimationProvider = shakeAnimationProvider;
        }

        /// <summary>
        /// Uses the reel of the first icon only, so an empty icons list throws here before the base
        /// animation runs.
        /// </summary>
        protected override void StartLandingAnimation(Entity entity, List<IconIndex> icons, int index)
        {
            _shakeAnimationProvider.ShakeScreen(icons[0].Reel);
            base.StartLandingAnimation(entity, icons, index);
        }
    }
}
