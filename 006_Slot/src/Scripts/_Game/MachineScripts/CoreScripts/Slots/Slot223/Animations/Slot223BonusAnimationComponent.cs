/*
 * Builds the reel-stop animation for bonus spins on a machine with several reel engines. It first
 * hands the Stop state to the shared landing animators. It then asks MultiEngineUtils for an
 * anticipation series action that builds one Slot147SlotStopAction per engine index. Each stop
 * action gets the spin config chosen from the current slot state, plus the regular sound model.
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

namespace TelmeRia.Slot.Slot.Slot223.Animations
{
    internal class Slot223BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot223BonusAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // This call runs before the stop actions are built, so the landing animators receive
            // the Stop state first; the same list is also passed to every stop action.
            BaseLandingAnimator.ProcessResponse<SpinResponse>(GameStateMachine.Stop, _landingAnimators);
            
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                (i) =>
                {
                    // Index i selects the matching engine, sub-view reels, game config and
                    // anticipator activator, so all of these lists must line up by engine index.
                    return new Slot147SlotStopAction(i, _reelEngines[i],
                        _responseHolder.SubViewReels[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                        _gameConfigs[i].AnticipationConfig,
                        GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator[i], _landingAnimators);
                });
        }
    }
}
