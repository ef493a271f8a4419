/*
 * Builds the reel-stop sequence for regular spins so that each reel engine stops with anticipation
 * and landing animations. The landing animators passed in at construction are first given the Stop
 * state through BaseLandingAnimator.ProcessResponse. They are then shared by one Slot238
 * sequential stop action per engine, which MultiEngineUtils runs in series.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot238RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            // For engine index i, the stop action gets that engine's view reels, spin config,
            // anticipation config and anticipator activator, while all engines share the same
            // regular sound model and landing animators.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(
                _reelEngines, _gameConfigs,
                i => new Slot238SequentialAnticipatedSlotStopActionWithLandingAnimation(
                            i,
                            _reelEngines[i],
                            _responseHolder.SubViewReels[i],
                            MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                            _gameConfigs[i].AnticipationConfig,
                            GetRegularSoundModel(),
                            MachineEnvironment.AnticipatorActivator[i],
                            _landingAnimators,
                            isUseAnticipation: true));
        }
    }
}
