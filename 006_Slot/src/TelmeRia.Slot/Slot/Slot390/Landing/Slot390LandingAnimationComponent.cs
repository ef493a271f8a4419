/*
 * Landing animation component for slot 390. It adds the condition provider as an extra parameter
 * for each Slot390LandingAnimator. All other landing settings go unchanged to the base component.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Components;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot390.Landing
{
    /// <summary>
    /// Slot 390's landing animations of the given icons on the given engines, through <see cref="Slot390LandingAnimator"/>.
    /// </summary>
    internal class Slot390LandingAnimationComponent : ParametricLandingAnimationComponent<Slot390LandingAnimator>
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot390LandingAnimationComponent(IConditionProvider conditionProvider, IList<int> enginesIndexes,
            bool playLandingAfterStopPressed, int minIconsToWin, int[] maxIconOnReel = null, params int[] iconsIds)
            : base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _conditionProvider = conditionProvider;
        }

        protected override object[] GetParameters(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            System.Func<List<List<int>>> viewReelsGetter, GameComponent soundsScene, IIconModel iconModel,
            bool playLandingAfterStopPressed, int[] iconsIds)
        {
            var baseParameters = base.GetParameters(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter,
                soundsScene, iconModel, playLandingAfterStopPressed, iconsIds);

            // The condition provider is placed before every value the base supplies, and the base
            // values keep their own order. If the base returns an empty array, the result holds
            // only the provider.
            return new object[] { _conditionProvider }.Concat(baseParameters).ToArray();
        }
    }
}
