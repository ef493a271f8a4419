/*
 * Free-spin animations for the multi-engine Slot179 machine. Win lines and scatters each run one
 * action per engine in parallel. Each action is built from that engine's sub-view reels, sub win
 * lines, line model and renderer, and uses the engine's own FreeSpinConfig. Stopping first passes
 * GameStateMachine.Stop to the landing animators. It then chains Slot147 stop actions across the
 * engines in series, with anticipation, using the sound model the caller passes in.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot147.Animations.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;


namespace TelmeRia.Slot.Slot.Slot179.Animations
{
    internal class Slot179FreeSpinsAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        /// <summary>
        /// Shared by ProcessResponse and by every engine's stop action.
        /// </summary>
        protected readonly IList<ILandingAnimator> _landingAnimators;

        public Slot179FreeSpinsAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        /// <summary>
        /// Line wins take the free-spin sound model's win sound, unlike the scatter animation
        /// below.
        /// </summary>
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig) =>
            MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new Actions.Slot179FreeSpinLineAction(_reelEngines[i], _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i], _linesRenderObjects[i], _gameConfigs[i].FreeSpinConfig,
                    MachineEnvironment.FreeSpinSoundModel.GetWinSound()));

        /// <summary>
        /// Scatter wins take the regular sound model's win and start-spin sounds, plus the engine's
        /// scatter icon indexes.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response) =>
            MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new Actions.Slot179ScatterLineAction(_reelEngines[i],
                    _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i], _linesRenderObjects[i],
                    _gameConfigs[i].FreeSpinConfig, "repeated",
                    GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));


        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            // Runs at build time, before any stop action is created.
            BaseLandingAnimator.ProcessResponse<SpinResponse>(GameStateMachine.Stop, _landingAnimators);

            // Each engine's stop action reads its FreeSpinConfig directly instead of going through
            // GetSpinConfig.
            AbstractIntervalAction interval = MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines,
                _gameConfigs,
                i => new Slot147SlotStopAction(i, _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    _gameConfigs[i].AnticipationConfig, soundModel,
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators, true));

            return interval;
        }
    }
}
