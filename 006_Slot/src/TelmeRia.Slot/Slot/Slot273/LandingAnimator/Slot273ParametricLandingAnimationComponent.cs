using System.Collections.Generic;
using System.Collections.ObjectModel;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot273.LandingAnimator
{
    /// <summary>
    /// The landing of 273's (and 281's, 316's) landing icons on the reel engines the config names (the free spins'
    /// engines): parametric animators (win icons count, most win icons a reel holds) made on the engines of the
    /// machine's multi reel engine. Written from the builder modules' calls.
    /// </summary>
    internal class Slot273ParametricLandingAnimationComponent : ParametricLandingAnimationComponent<ParametricLandingAnimator>
    {
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot273ParametricLandingAnimationComponent(IMultiReelEngine multiReelEngine, IList<int> enginesIndexes,
            bool playLandingAfterStopPressed, int minIconsToWin, int[] maxIconOnReel = null, params int[] iconsIds)
            : base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _multiReelEngine = multiReelEngine;
        }

        protected override void CreateLandingAnimators(ReadOnlyCollection<ReelEngine> reelEngines,
            MultiEngineResponseHolder responseHolder, MultiEngineMachineEnvironment multiEnvironment)
        {
            base.CreateLandingAnimators(_multiReelEngine?.ReelEngines ?? reelEngines, responseHolder, multiEnvironment);
        }
    }

    /// <summary>The same landing on the regular game's reel engine (engine 0) alone.</summary>
    internal class Slot273ParametricSingleLandingAnimationComponent : Slot273ParametricLandingAnimationComponent
    {
        public Slot273ParametricSingleLandingAnimationComponent(IMultiReelEngine multiReelEngine,
            bool playLandingAfterStopPressed, int minIconsToWin, int[] maxIconOnReel = null, params int[] iconsIds)
            : base(multiReelEngine, new List<int> { 0 }, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
        }
    }
}
