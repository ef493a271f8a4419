/*
 * Free-spin animations for a multi-engine slot. For each reel engine it builds its own line,
 * scatter or stop action from that engine's sub view reels, sub win lines, line model, renderer
 * and configs. Line and scatter actions run in parallel across engines, while stop actions go
 * through an anticipation series. The landing animators given to the constructor are handed to
 * each stop action.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot179.Animations.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot211.Animations
{
    internal class Slot211FreeSpinsAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        /// <summary>
        /// Shared with every Slot196SlotStopAction built below.
        /// </summary>
        protected readonly IList<ILandingAnimator> _landingAnimators;


        public Slot211FreeSpinsAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        /// <summary>
        /// Each engine's action uses its own free-spin config and the free-spin sound model's win
        /// sound.
        /// </summary>
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new Slot179FreeSpinLineAction(_reelEngines[i], _responseHolder.SubWinLines[i], _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i], _gameConfigs[i].FreeSpinConfig, MachineEnvironment.FreeSpinSoundModel.GetWinSound()));
        }

        /// <summary>
        /// Uses the regular sound model and the free-spin config, and passes each engine's scatter
        /// icon indexes to the action.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new Slot179ScatterLineAction(_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i], _linesRenderObjects[i], _gameConfigs[i].FreeSpinConfig, "repeated", GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, TelmeRia.Core.Sounds.IReelSoundModel soundModel)
        {
            // The landing animators are prepared with the Stop response before the per-engine stop
            // actions that use them are built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new Slot196.Animations.Slot196SlotStopAction(i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    _gameConfigs[i].AnticipationConfig,
                    soundModel,
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    null));
        }
    }
}
