/*
 * Adds the Slot384 icons config and condition provider to the landing animator's constructor
 * arguments. It calls the base GetParameters to build the shared argument list, then puts these
 * two objects in front of it. The resulting order matches the Slot384LandingAnimator constructor,
 * whose first two parameters are the config and the provider.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot384.Configs;
using Monosyne.Components;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot384.Landing
{
    internal class Slot384LandingAnimationComponent : ParametricLandingAnimationComponent<Slot384LandingAnimator>
    {
        /// <summary>
        /// Kept only so it can be handed on through GetParameters; this class never reads it.
        /// </summary>
        private readonly Slot384IconsConfig _iconsConfig;
        private readonly IConditionProvider _conditionProvider;

        public Slot384LandingAnimationComponent(Slot384IconsConfig iconsConfig, IList<int> enginesIndexes,
            bool playLandingAfterStopPressed, int minIconsToWin, IConditionProvider conditionProvider,
            int[] maxIconOnReel = null,
            params int[] iconsIds) : base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel,
            iconsIds)
        {
            _iconsConfig = iconsConfig;
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// If the prepended order changes, it stops matching Slot384LandingAnimator's first two
        /// constructor parameters.
        /// </summary>
        protected override object[] GetParameters(ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
            System.Func<List<List<int>>> viewReelsGetter, GameComponent soundsScene, IIconModel iconModel,
            bool playLandingAfterStopPressed, int[] iconsIds)
        {
            var baseParameters = base.GetParameters(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter,
                soundsScene, iconModel, playLandingAfterStopPressed, iconsIds);

            // The config goes first and the provider second, because that is the order the
            // animator constructor declares them in.
            var concat = new object[]
            {
                _iconsConfig,
                _conditionProvider
            }.Concat(baseParameters);

            return concat.ToArray();
        }
    }
}
