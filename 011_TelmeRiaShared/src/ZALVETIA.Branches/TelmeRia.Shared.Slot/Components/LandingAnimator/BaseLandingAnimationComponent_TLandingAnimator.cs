/*
 * Lets a game plug in its own BaseLandingAnimator subclass without overriding the factory method.
 * Each animator is created by reflection from the arguments GetParameters returns, then
 * initialized with the sounds scene and icon model.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Components;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    class BaseLandingAnimationComponent<TLandingAnimator> : BaseLandingAnimationComponent 
        where TLandingAnimator : BaseLandingAnimator
    {
        public BaseLandingAnimationComponent(IList<int> enginesIndexes, bool playLandingAfterStopPressed, params int[] iconsIds) : base(enginesIndexes, playLandingAfterStopPressed, iconsIds)
        {
        }

        protected override BaseLandingAnimator CreateLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, System.Func<List<List<int>>> viewReelsGetter, ContainerNode soundsScene, IIconModel iconModel, bool playLandingAfterStopPressed, int[] iconsIds)
        {
            var parameters = GetParameters(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, soundsScene, iconModel, playLandingAfterStopPressed, iconsIds);
            // The runtime types of the array entries choose the constructor. TLandingAnimator
            // therefore needs a constructor taking ReelEngine, int, int, the view-reels getter,
            // bool and int[], unless GetParameters is overridden to match a different one.
            var instance = System.Activator.CreateInstance(typeof(TLandingAnimator), parameters) as TLandingAnimator;
            instance.Initialize(soundsScene, iconModel);
            return instance;
        }

        protected virtual object[] GetParameters(ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            System.Func<List<List<int>>> viewReelsGetter,
            GameComponent soundsScene,
            IIconModel iconModel,
            bool playLandingAfterStopPressed,
            int[] iconsIds)
        {
            // Sounds scene and icon model are left out because Initialize receives them; an
            // override can add them, or other values, for a wider constructor.
            return new object[] {reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds };
        }
    }
}
