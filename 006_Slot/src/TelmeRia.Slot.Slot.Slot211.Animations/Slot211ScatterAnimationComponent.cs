/*
 * Scatter animations for a multi-engine slot. Scatter line actions run in parallel across engines,
 * each built from that engine's sub reels, win lines, line model, renderer and the spin config
 * from the slot state. Stop actions run as an anticipation series using the regular sound model
 * and the constructor's landing animators.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot179.Animations.Actions;
using TelmeRia.Slot.Slot.Slot196.Animations;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot211.Animations
{
    internal class Slot211ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        public Slot211ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }
        
        /// <summary>
        /// Shared with every stop action built in CreateSlotStopAction.
        /// </summary>
        protected readonly IList<ILandingAnimator> _landingAnimators;
        
        /// <summary>
        /// Passes "repeated", the regular win and start-spin sounds, and each engine's scatter icon
        /// indexes.
        /// </summary>
        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new Slot179ScatterLineAction(_reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i],
                    _slotState.GetSpinConfig(_gameConfigs[i]),
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));
        }

        /// <summary>
        /// The landing animators are prepared with the Stop response before the stop actions are
        /// built. Each action takes its engine's spin config and anticipation config.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new Slot196.Animations.Slot196SlotStopAction(i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _slotState.GetSpinConfig(_gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    null));
        }
    }
}
