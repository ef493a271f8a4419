/*
 * A landing animation component that builds Slot348LandingAnimator instances per reel engine.
 * GetParameters puts the sticky icons controller and the footer in front of the base parameter
 * array, matching the animator constructor, whose first two parameters are those two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot348.StickyIcons;
using Monosyne.Components;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot348.Landing
{
    internal class Slot348ParametricLandingAnimationComponent : ParametricLandingAnimationComponent<Slot348LandingAnimator>
    {

        private readonly Slot348StickyIconsController _stickyIconsController;
        private readonly ISpinStopFooter _footer;

        /// <summary>
        /// maxIconOnReel defaults to null, and the remaining arguments are collected as the icon
        /// ids.
        /// </summary>
        public Slot348ParametricLandingAnimationComponent(IList<int> enginesIndexes,
            Slot348StickyIconsController stickyIconsController, 
            ISpinStopFooter footer, 
            bool playLandingAfterStopPressed, 
            int minIconsToWin, 
            int[] maxIconOnReel = null, params int[] iconsIds) : base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _stickyIconsController = stickyIconsController;
            _footer = footer;
        }

        protected override object[] GetParameters(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, 
            Func<List<List<int>>> viewReelsGetter, GameComponent soundsScene, IIconModel iconModel, 
            bool playLandingAfterStopPressed, int[] iconsIds)
        {
            var parameters = base.GetParameters(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, soundsScene, iconModel,
                playLandingAfterStopPressed, iconsIds);
            // Order matters: stickyIconsController, then footer, then the base parameters.
            // Swapping or appending them would no longer match the animator constructor.
            return new object[]{_stickyIconsController, _footer}.Concat(parameters).ToArray();
        }
    }
}
