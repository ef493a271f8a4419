/*
 * Builds the reel-stop action for the bonus game across several reel engines, with landing
 * animations and an anticipation sound. The landing animators come in through the constructor, and
 * Initialize looks up the sound once. CreateSlotStopAction first hands the stop state to the
 * animators, then builds one sequential stop action per engine and runs them in parallel.
 * Initialize must run before any stop action is built, or the sound passed to every engine's
 * action is null.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Actions.Stop;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot242.Animations
{
    internal class Slot242BonusAnimationComponent : MultiEngineScaleBonusAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        private SoundPlayerNode _anticipationSound;

        public Slot242BonusAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Looks up the sound node by the id "anticipationStart" in the sounds scene once. The
            // same player is then shared by every engine's stop action.
            _anticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart").GetSound();
        }

        /// <summary>
        /// 'Slot stop engine' processing with landing animation call at Bonus game. Common.
        /// </summary>
        /// <param name="r">Response result with value from server.</param>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // This runs before the per-engine actions are created, so the animators have processed
            // the Stop state before the actions that share this list exist.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, i =>
            {
                // Each engine index i gets its own spin config, resolved from the shared slot
                // state and that engine's game config.
                ISpinConfig spinConfig = MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]);
                return new SequentialAnticipatedSlotStopActionWithLandingAnimation(i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    spinConfig,
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    _anticipationSound);
            });
        }
    }
}
