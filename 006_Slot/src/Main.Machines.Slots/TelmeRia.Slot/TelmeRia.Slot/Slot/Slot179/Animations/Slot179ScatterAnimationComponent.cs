/*
 * Scatter-win animations for the multi-engine Slot179 machine. Scatter lines run one
 * Slot179ScatterLineAction per engine in parallel. Each action uses that engine's slice of the
 * response, its scatter icon indexes, and the regular sound model's win and start-spin sounds.
 * Stopping passes GameStateMachine.Stop to the landing animators, then chains Slot147 stop actions
 * across the engines in series, with anticipation, adding _anticipationSound.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot147.Animations.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot179.Animations
{
    internal class Slot179ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        /// <summary>
        /// This class never assigns it, so it stays null unless a subclass sets it. It is passed
        /// as-is to every stop action.
        /// </summary>
        protected SoundPlayerNode _anticipationSound;
        protected readonly IList<ILandingAnimator> _landingAnimators;

        public Slot179ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        /// <summary>
        /// Each engine's spin config comes from GetSpinConfig with the shared slot state.
        /// </summary>
        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response) =>
            MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new Actions.Slot179ScatterLineAction(_reelEngines[i],
                    _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i], _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated", GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Runs at build time, before the stop actions are created.
            BaseLandingAnimator.ProcessResponse<SpinResponse>(GameStateMachine.Stop, _landingAnimators);

            var slotsStop = MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new Slot147SlotStopAction(i, _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig, GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators, true, _anticipationSound));
            return slotsStop;
        }
    }
}
