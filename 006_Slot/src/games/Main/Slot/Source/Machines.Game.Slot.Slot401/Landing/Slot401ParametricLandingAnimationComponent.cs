/*
 * Landing animation component that builds Slot401LandingAnimator instances. GetParameters returns
 * their constructor arguments as an object array and adds the shake provider before the icon ids.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot401.Features.Shake;
using Monosyne;
using Monosyne.Common;
using Monosyne.Components;
using ReelsEngine;
using Slots.Common.Machines;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.Landing
{
    using ReelEngine = TelmeRia.Core.ReelEngine;

    internal class Slot401ParametricLandingAnimationComponent : ParametricLandingAnimationComponent<Slot401LandingAnimator>
    {
        private readonly Slot401SlotShakeAnimationProvider _shakeAnimationProvider;

        /// <summary>
        /// maxIconOnReel defaults to null and is passed to the base as given.
        /// </summary>
        public Slot401ParametricLandingAnimationComponent(IList<int> enginesIndexes, bool playLandingAfterStopPressed, int minIconsToWin, 
            Slot401SlotShakeAnimationProvider shakeAnimationProvider,
            int[] maxIconOnReel = null, params int[] iconsIds) 
            : base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _shakeAnimationProvider = shakeAnimationProvider;
        }

        /// <summary>
        /// The array order must match the Slot401LandingAnimator constructor exactly. minIconsToWin
        /// and maxIconOnReel come from fields, and iconsIds goes in as one element that fills the
        /// params int[].
        /// </summary>
        protected override object[] GetParameters(
            ReelEngine reelEngine, 
            int engineIndex, 
            int gameSubTypeId, 
            Func<List<List<int>>> viewReelsGetter, 
            GameComponent soundsScene, 
            IIconModel iconModel, 
            bool playLandingAfterStopPressed, 
            int[] iconsIds)
        {
            return new object[]
            {
                reelEngine,
                engineIndex,
                gameSubTypeId,
                viewReelsGetter,
                playLandingAfterStopPressed,
                _minIconsToWin,
                _maxIconOnReel,
                _shakeAnimationProvider,
                iconsIds
            };
        }
    }
}
