using System.Collections.Generic;
using System.Collections.ObjectModel;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot273.LandingAnimator
{
    /// <summary>
    /// The landing of 273's collected wilds on the given reel engines: it plays only at a feature bet above the
    /// lowest (FeatureBetId above 0, the registrar's MinimumFeatureBet condition reversed), since the wilds fill the
    /// accumulators only then. Written from the builder modules' calls; the gate is a guess from the feature bet
    /// manager they hand it.
    /// </summary>
    internal class Slot273WildLandingAnimationComponent : BaseLandingAnimationComponent<BaseLandingAnimator>, ILandingAnimator
    {
        private readonly FeatureBetFeatureManager _featureBetManager;
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot273WildLandingAnimationComponent(FeatureBetFeatureManager featureBetManager,
            IMultiReelEngine multiReelEngine, IList<int> enginesIndexes, bool playLandingAfterStopPressed, int[] iconsIds)
            : base(enginesIndexes, playLandingAfterStopPressed, iconsIds)
        {
            _featureBetManager = featureBetManager;
            _multiReelEngine = multiReelEngine;
        }

        protected override void CreateLandingAnimators(ReadOnlyCollection<ReelEngine> reelEngines,
            MultiEngineResponseHolder responseHolder, MultiEngineMachineEnvironment multiEnvironment)
        {
            base.CreateLandingAnimators(_multiReelEngine?.ReelEngines ?? reelEngines, responseHolder, multiEnvironment);
        }

        void ILandingAnimator.ProcessResponse(SpinResponse current, SpinResponse previous)
        {
            if (_featureBetManager.FeatureBetId > 0)
            {
                ProcessResponse(current, previous);
            }
        }
    }

    /// <summary>The same wild landing on the regular game's reel engine (engine 0) alone.</summary>
    internal class Slot273WildSingleLandingAnimationComponent : Slot273WildLandingAnimationComponent
    {
        public Slot273WildSingleLandingAnimationComponent(IMultiReelEngine multiReelEngine,
            FeatureBetFeatureManager featureBetManager, bool playLandingAfterStopPressed, int[] iconsIds)
            : base(featureBetManager, multiReelEngine, new List<int> { 0 }, playLandingAfterStopPressed, iconsIds)
        {
        }
    }
}
