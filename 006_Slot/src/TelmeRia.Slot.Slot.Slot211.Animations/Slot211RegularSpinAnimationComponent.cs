/*
 * Regular-spin animations for a multi-engine slot that adds a multiplier feature on top of the
 * Slot196 component. Line animations run in parallel across engines, and each engine's
 * Slot211RegularSpinLineAction receives its own wild, bonus and scatter index lists along with the
 * shared multiplier component. Autospin line animation is followed by an immediate multiplier
 * change.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot196.Animations;
using TelmeRia.Slot.Slot.Slot211.Animations.Actions;

namespace TelmeRia.Slot.Slot.Slot211.Animations
{
    internal class Slot211RegularSpinAnimationComponent : Slot196RegularSpinAnimationComponent
    {
        private readonly Slot211MultiplierFeatureComponent _multiplierFeatureComponent;

        public Slot211RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators,
            Slot211MultiplierFeatureComponent multiplierFeatureComponent) : base(landingAnimators)
        {
            _multiplierFeatureComponent = multiplierFeatureComponent;
        }

        /// <summary>
        /// The spin config for each engine comes from the slot state, and the same win sound is
        /// passed to every engine.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, 
                i => new Slot211RegularSpinLineAction(_reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i],
                    _slotState.GetSpinConfig(_gameConfigs[i]),
                    "repeated",
                    _multiWildsIndexes[i], _multiBonusIndexes[i], _multiScattersIndexes[i],
                    soundModelFactory.GetWinSound(),
                    _multiplierFeatureComponent));
        }

        /// <summary>
        /// The multiplier change runs only after the base autospin line animation has finished.
        /// </summary>
        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new SequenceInterval(base.CreateAutoSpinsLineAnimation(response, soundModelFactory), _multiplierFeatureComponent.GetImmediatelyChangeMultiplierAction());
        }
    }
}
