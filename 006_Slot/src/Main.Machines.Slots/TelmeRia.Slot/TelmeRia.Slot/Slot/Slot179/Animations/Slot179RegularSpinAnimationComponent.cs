/*
 * Regular-spin animations for the multi-engine Slot179 machine. Line wins run one
 * Slot179RegularSpinLineAction per engine in parallel. Each action gets that engine's slice of the
 * response, its wild, bonus and scatter indexes, and the win sound from the given sound model.
 * Stopping passes GameStateMachine.Stop to the landing animators, then chains Slot147 stop actions
 * across the engines in series, with anticipation.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot147.Animations.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot179.Animations
{
    internal class Slot179RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        /// <summary>
        /// Shared by ProcessResponse and by every engine's stop action.
        /// </summary>
        protected readonly IList<ILandingAnimator> _landingAnimators;

        public Slot179RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // An engine whose wins are all on line index 0 contributes an empty action; see
            // Slot179RegularSpinLineAction.Build.
            var lineAnimations = MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new Actions.Slot179RegularSpinLineAction(
                    _reelEngines[i], _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i], _slotParams.MultiLineModels[i], _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated", _multiWildsIndexes[i], _multiBonusIndexes[i], _multiScattersIndexes[i],
                    soundModelFactory.GetWinSound()));

            return lineAnimations;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // Runs when the stop action is built, before the engines' stop actions exist.
            BaseLandingAnimator.ProcessResponse<SpinResponse>(GameStateMachine.Stop, _landingAnimators);

            // The spin config comes from GetSpinConfig, using the shared slot state and each
            // engine's game config.
            var slotsStop = MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new Slot147SlotStopAction(i, _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig, GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true));
            return slotsStop;
        }
    }
}
