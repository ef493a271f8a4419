/*
 * Reel landing animation for Slot384. It switches landing handling off while fast spins are active
 * and uses a calculator that knows about scatter and wild icons. The constructor looks up a
 * condition named "IsFastSpins" once and stores it. Each reel stop checks that condition before
 * passing control to the base handler. The stored icons config is handed to the calculator when
 * the base class asks for one.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot384.Configs;

namespace TelmeRia.Slot.Slot.Slot384.Landing
{
    internal class Slot384LandingAnimator : ParametricLandingAnimator
    {
        private readonly Slot384IconsConfig _iconsConfig;
        private readonly ICondition _fastSpinCondition;

        public Slot384LandingAnimator(Slot384IconsConfig iconsConfig, IConditionProvider conditionProvider, ReelEngine reelEngine, 
            int engineIndex,
            int gameSubTypeId, System.Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, 
            int minIconsToWin, int[] maxIconsOnReel, params int[] iconsIds) : 
            base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin,  maxIconsOnReel, iconsIds)
        {
            _iconsConfig = iconsConfig;
            // The condition is fetched once here, but OnReelStopped evaluates it again on every
            // stop, so the current state is used each time.
            _fastSpinCondition = conditionProvider.GetCondition<ICondition>("IsFastSpins");
        }

        /// <summary>
        /// While fast spins are on, the reel stop never reaches the base handler, so no landing is
        /// handled for that reel.
        /// </summary>
        protected override void OnReelStopped(int reelIndex)
        {
            if (_fastSpinCondition.IsSatisfied())
                return;

            base.OnReelStopped(reelIndex);
        }

        /// <summary>
        /// The icons config passed to the constructor is forwarded here, so the calculator can
        /// recognise scatter and wild icons.
        /// </summary>
        protected override LandingCalculator CreateLandingCalculator(IList<int> maxLandingIconsOnReels, IList<int> iconsIds, int minIconsToWin)
        {
            return new Slot384LandingCalculator(maxLandingIconsOnReels, iconsIds, minIconsToWin, _iconsConfig);
        }
    }
}
