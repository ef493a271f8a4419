/*
 * Builds the stop action for regular spins. It first passes GameStateMachine.Stop to the landing
 * animators, then builds an anticipation series action across all reel engines. The action for
 * engine i is a Slot151 stop action that gets that engine's sub-view reels, free-spin and
 * anticipation configs, the regular sound model and that engine's anticipator activator, with at
 * most one win icon per reel. GetAction builds the same action from CurrentResponse for
 * ISlotActionProvider callers.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot141.Engine;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Scene;
using Monosyne.Core.GameStateMachine;
using Monosyne.Core.GameStateMachine.Model;
using TelmeRia.Slot.Slot.Slot151.Animations;
namespace TelmeRia.Slot.Slot.Slot283.Animations
{
    internal class Slot283RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent, ISlotActionProvider
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot283RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }
        
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Runs when the action is built, before any part of it plays.
            BaseLandingAnimator.ProcessResponse<SpinResponse>(GameStateMachine.Stop, _landingAnimators);
            
            // The index i selects from the engines, sub-view reels, configs and anticipator
            // activators together, so these collections must line up entry for entry.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new Slot151SlotStopActionWithManyScatters(_reelEngines[i], _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig, _gameConfigs[i].AnticipationConfig, GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i], _landingAnimators, maxWinIconsOnReel: 1, i));
        }

        public AbstractIntervalAction GetAction()
        {
            return CreateSlotStopAction(CurrentResponse);
        }
    }
}
