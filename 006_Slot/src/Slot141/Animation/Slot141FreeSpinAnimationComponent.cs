/*
 * Drives the free-spin stage of a multi-engine slot. When the reels stop, it first hands the
 * landing animators to BaseLandingAnimator.ProcessResponse with the Stop state, then builds one
 * SlotStopAction per engine index. For line display it builds one FreeSpinLineAction per engine.
 * Both methods pass a per-index factory to
 * MultiEngineUtils.CreateActicipationAllEnginesParallelAction, so entry i of every per-engine
 * collection must refer to the same engine: reel engines, response sub-reels and sub-win-lines,
 * game configs, line models, render objects and anticipator activators.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot141.Animation
{
    internal class Slot141FreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot141FreeSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        /// <summary>
        /// Each engine stops with its own FreeSpinConfig taken from its game config; the spinConfig
        /// argument is not read here.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines,
                _gameConfigs,
                i => new SlotStopAction(_reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    _gameConfigs[i].AnticipationConfig,
                    soundModel,
                    MachineEnvironment.AnticipatorActivator[i]));
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse r, ISpinConfig spinConfig)
        {
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines,
                _gameConfigs,
                index => new FreeSpinLineAction(_reelEngines[index],
                    _responseHolder.SubWinLines[index],
                    _slotParams.MultiLineModels[index],
                    _linesRenderObjects[index],
                    _gameConfigs[index].FreeSpinConfig,
                    MachineEnvironment.FreeSpinSoundModel.GetWinSound()));
        }
    }
}
