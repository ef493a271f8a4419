/*
 * Builds the scatter win animation and the reel-stop sequence for this slot across all reel
 * engines. The scatter path reads the sticky landing icons from the custom config and finds where
 * they sit in the spin response. It then passes those positions and one icon sound to a
 * Slot238ScatterLineAction per engine, and all engines run in parallel. The stop path matches the
 * regular spin component: landing animators get the Stop state, then per-engine anticipated stop
 * actions run in series.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.SlotCommon.Slot238.Config;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot238
{
    internal class Slot238ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        /// <summary>
        /// Supplies the landing icon groups; only the Sticky group is read here.
        /// </summary>
        private readonly Slot238Config _customConfig;
        private readonly IList<ILandingAnimator> _landingAnimators;
        public Slot238ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators, Slot238Config customConfig)
        {
            _customConfig = customConfig;
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            var valueIcons = _customConfig.LandingIcons[LandingIconType.Sticky];
            // These positions are computed once from the whole response, and the same list goes to
            // every engine's scatter action. An empty list makes each action fall back to the
            // plain scatter animation.
            var substituteStickyIconPositionList = response.FindIcons(valueIcons);
            // The sound comes from the first sticky icon only, so the group must not be empty,
            // since First throws on an empty sequence.
            var iconAnimationSound = MachineEnvironment.ReelEngine.IconModel.GetIconSound(valueIcons.First());

            // Each engine i gets its own view reels, win lines, line model and line renderer,
            // plays the "repeated" animation and treats that engine's configured scatter icon
            // indexes as scatters.
            return MultiEngineUtils.CreateAllEnginesParallelAction(
                _reelEngines, i => new Slot238ScatterLineAction(_reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex),
                    substituteStickyIconPositionList,
                    MachineEnvironment.EventAggregator,
                    MachineEnvironment.ReelEngine,
                    iconAnimationSound
				)
            );
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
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
