/*
 * Builds the bonus win animation and the reel stop sequence for the multi-engine game. The bonus
 * animation plays only on the first active reel engine, passing that engine's view, win lines,
 * line model, renderer and bonus icon ids to a BonusLineAction. The stop sequence first hands the
 * Stop state to the landing animators. It then builds one Slot118SlotStopAction per engine, each
 * with its own new Slot118AnticipationHelper, so anticipation state is never shared between
 * engines.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
        private readonly Slot118Config _customGameConfig;

        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot118BonusAnimationComponent(Slot118Config customGameConfig, IList<ILandingAnimator> landingAnimators)
        {
            _customGameConfig = customGameConfig;

            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateBonusAnimation(SpinResponse response)
        {
            // The -1 check below covers the case where no engine is active, returning an empty
            // action instead of a line animation.
            var index = _reelEngines.IndexOf(_reelEngines.FirstOrDefault(x => x.Active));

            if (index == -1)
                return new EmptyIntervalAction();

            // Every per-engine collection is read with the same engine index, so all of them must
            // stay aligned with _reelEngines. The bonus icon ids come from that engine's params.
            return new BonusLineAction(
                _reelEngines[index],
                _responseHolder.SubViewReels[index],
                _responseHolder.SubWinLines[index],
                _slotParams.MultiLineModels[index],
                _linesRenderObjects[index],
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[index]),
                "repeated",
                GetRegularSoundModel().GetWinSound(),
                _slotParams.Params[index].BonusIcons.Select(icon => icon.IconIndex).ToList()
            );
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // The landing animators are told about the Stop state before any stop action is built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(
                _reelEngines,
                _gameConfigs,
                i => new Slot118SlotStopAction
                (
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    new Slot118AnticipationHelper(_reelEngines[i].ReelConfig.ReelCount, _customGameConfig)
                )
            );
        }
    }
}
