using System;
using System.Collections.Generic;
using TelmeRia.Core;
using Monosyne.Components;
using ReelsEngine;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// A landing animation component whose animators are <see cref="ParametricLandingAnimator"/>s (or slots' own ones made
    /// with the same parameters): each gets the count of win icons that wins and the most win icons each reel can hold.
    /// </summary>
    class ParametricLandingAnimationComponent<TLandingAnimator> : BaseLandingAnimationComponent<TLandingAnimator>
        where TLandingAnimator : BaseLandingAnimator
    {
        protected readonly int _minIconsToWin;
        protected readonly int[] _maxIconOnReel;

        public ParametricLandingAnimationComponent(IList<int> enginesIndexes,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconOnReel = null,
            params int[] iconsIds)
            : base(enginesIndexes, playLandingAfterStopPressed, iconsIds)
        {
            _minIconsToWin = minIconsToWin;
            _maxIconOnReel = maxIconOnReel;
        }

        /// <summary>Another version's parameters (slot 143): firstReel plays the landing after the stop is pressed, radius
        /// is the count of icons that wins, reels are the icons that land.</summary>
        public ParametricLandingAnimationComponent(IList<int> enginesIndexes, bool firstReel, int radius, int[] reels)
            : this(enginesIndexes, firstReel, radius, null, reels)
        {
        }

        protected override object[] GetParameters(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter, GameComponent soundsScene, IIconModel iconModel,
            bool playLandingAfterStopPressed, int[] iconsIds)
        {
            return new object[] { reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, _minIconsToWin, _maxIconOnReel, iconsIds };
        }
    }
}
