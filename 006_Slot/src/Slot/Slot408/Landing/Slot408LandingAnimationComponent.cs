/*
 * Landing animation component for this machine whose animators also receive the condition
 * provider, so each can check fast spin state.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core;
using Monosyne.Components;
using ReelsEngine;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot408.Landing
{
    /// <summary>
    /// Each animator is a Slot408LandingAnimator, and the constructor arguments other than the
    /// condition provider go to the base unchanged.
    /// </summary>
    internal class Slot408LandingAnimationComponent : ParametricLandingAnimationComponent<Slot408LandingAnimator>
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot408LandingAnimationComponent(
            IConditionProvider conditionProvider,
            IList<int> enginesIndexes,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconOnReel = null,
            params int[] iconsIds)
            : base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _conditionProvider = conditionProvider;
        }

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
            var parameters = base.GetParameters(
                reelEngine,
                engineIndex,
                gameSubTypeId,
                viewReelsGetter,
                soundsScene,
                iconModel,
                playLandingAfterStopPressed,
                iconsIds);

            // The condition provider goes first, ahead of the base parameters, matching the
            // animator constructor whose first argument is IConditionProvider. Reordering breaks
            // that match.
            return new object[] { _conditionProvider }.Concat(parameters).ToArray();
        }
    }
}
