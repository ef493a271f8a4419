/*
 * Landing animation component that builds its landing animators by reflection so each one receives
 * the denomination panel. The single engine index is turned into an array for the parametric base.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using Slots.Common.Utils;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot219.Landing
{
    internal class Slot219LandingAnimationComponent<TLandingAnimator> : ParametricLandingAnimationComponent<TLandingAnimator>
        where TLandingAnimator : BaseLandingAnimator
    {
        private readonly Slot178DenominationPanelComponent _denominationPanel;

        public Slot219LandingAnimationComponent(
            int engineIndex,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            Slot178DenominationPanelComponent denominationPanel,
            int[]? maxIconOnReel = null,
            params int[] iconsIds)
            : base(engineIndex.GetArray(), playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _denominationPanel = denominationPanel;
        }

        protected override BaseLandingAnimator CreateLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, Func<List<List<int>>> viewReelsGetter, ContainerNode soundsScene, ReelsEngine.IIconModel iconModel, bool playLandingAfterStopPressed, int[] iconsIds)
        {
            // The order of these arguments must match a public constructor of TLandingAnimator, as
            // in Slot219LandingAnimator: engine, index, subtype, getter, stop flag, minimum,
            // maximum, panel, then ids. Otherwise Activator.CreateInstance throws
            // MissingMethodException. soundsScene and iconModel are not constructor arguments;
            // they go to Initialize below.
            var args = new object[] { reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, _minIconsToWin, _maxIconOnReel, _denominationPanel, iconsIds };
            var landingAnimator = Activator.CreateInstance(typeof(TLandingAnimator), args) as TLandingAnimator;

            landingAnimator!.Initialize(soundsScene, iconModel);
            return landingAnimator;
        }
    }
}
