/*
 * Builds the scatter win animation and the stop sequence for every engine of the multi-engine
 * machine. The scatter animation runs one MixedScatterIconsLineAction per engine in parallel. Each
 * action gets that engine's reels, win lines, line model and render objects, plus the icon indices
 * that engine's params mark as scatters. The stop sequence is the same per-engine
 * Slot118SlotStopAction series as in the regular-spin component.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly Slot118Config _customGameConfig;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot118ScatterAnimationComponent(
            Slot118Config customGameConfig,
            IList<ILandingAnimator> landingAnimators)
        {
            _customGameConfig = customGameConfig;
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(TelmeRia.Core.ReelNetAPI.SpinResponse response)
        {
            // The win sound and the start-spin sound both come from the regular sound model. The
            // scatter indices are taken per engine, so each action receives only its own engine's
            // scatter icons.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new MixedScatterIconsLineAction(_reelEngines[i], _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i], _slotParams.MultiLineModels[i], _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), "repeated",
                    GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(TelmeRia.Core.ReelNetAPI.SpinResponse response)
        {
            // Puts the landing animators into the Stop state before the per-engine stop actions
            // are built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new Slot118SlotStopAction(i, _reelEngines[i], _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(), ((GameEnvironment)MachineEnvironment).AnticipatorActivator[i], _landingAnimators,
                    new Slot118AnticipationHelper(_reelEngines[i].ReelConfig.ReelCount, _customGameConfig)));
        }
    }
}
