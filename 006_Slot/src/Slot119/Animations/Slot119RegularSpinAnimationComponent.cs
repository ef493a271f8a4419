/*
 * Builds the regular-spin win line animation and the reel stop for all engines, adding landing
 * animations and an anticipation sound to each engine's stop. Unlike the free-spins stop, engines
 * go through the series helper and take their spin config from the current slot state. The
 * anticipation sound is resolved once in Initialize and reused by every stop action.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot119.Animations
{
    internal class Slot119RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        protected readonly IList<ILandingAnimator> LandingAnimators;
        protected SoundPlayerNode AnticipationSound;

        public Slot119RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            LandingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Resolved after base.Initialize; CreateSlotStopAction passes this field to every stop
            // action, so it is null if Initialize has not run.
            AnticipationSound = GetAnticipationSound();
        }

        /// <summary>
        /// Finds the anticipationStart node in the sounds scene and extracts its sound; subclasses
        /// may override it.
        /// </summary>
        protected virtual SoundPlayerNode GetAnticipationSound()
        {
            return (MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart")).ExtractSound();
        }

        /// <summary>
        /// Creates one Slot119RegularSpinLineAction per engine. Each gets its engine's view reels,
        /// win lines, line model, and wild, bonus and scatter indexes, plus the shared win sound.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new Slot119RegularSpinLineAction
                (_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i], _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), "repeated", _multiWildsIndexes[i],
                    _multiBonusIndexes[i], _multiScattersIndexes[i], soundModelFactory.GetWinSound()));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // Landing animators get the stop state before the per-engine stop actions are built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, LandingAnimators);
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new SequentialAnticipatedSlotStopActionWithLandingAnimation(i, _reelEngines[i], _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator[i], LandingAnimators, true, AnticipationSound));
        }
    }
}
