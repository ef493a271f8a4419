/*
 * Free-spin animation for the multi-engine Slot238 game, supplying the win-line action and the
 * reel stop action. For win lines, it finds where the configured FreeSpinIndex landing icon sits
 * in the response. It passes those positions to Slot238FreeSpinLineAction, which raises the
 * sticky-icon event when there are any. For the stop, it first lets the landing animators process
 * the Stop state. Then it builds one anticipated stop action per engine, each with that engine's
 * reels, view reels, configs and anticipator plus the shared landing animators.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon.Slot238.Config;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238FreeSpinsAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot238Config _customConfig;

        public Slot238FreeSpinsAnimationComponent(IList<ILandingAnimator> landingAnimators, Slot238Config customConfig)
        {
            _landingAnimators = landingAnimators;
            _customConfig = customConfig;
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            // These positions become the substitute index list that decides whether the
            // sticky-icon event is sent.
            var stickyFreeSpinIndexes = response.FindIcons(_customConfig.LandingIcons[LandingIconType.FreeSpinIndex]);

            return new Slot238FreeSpinLineAction(
                MachineEnvironment.ReelEngine,
                response.WinLines,
                MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject,
                spinConfig,
                MachineEnvironment.FreeSpinSoundModel.GetWinSound(),
                stickyFreeSpinIndexes, MachineEnvironment.EventAggregator);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            // The landing animators receive the Stop state before the per-engine stop actions that
            // share them are built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // The factory gets the engine index i and uses it for every per-engine collection, so
            // each collection needs an entry for every engine.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i =>
                    new Slot238SequentialAnticipatedSlotStopActionWithLandingAnimation(
                        i,
                        _reelEngines[i],
                        _responseHolder.SubViewReels[i],
                        _gameConfigs[i].FreeSpinConfig,
                        _gameConfigs[i].AnticipationConfig,
                        soundModel,
                        MachineEnvironment.AnticipatorActivator[i],
                        _landingAnimators, true));
        }
    }
}
