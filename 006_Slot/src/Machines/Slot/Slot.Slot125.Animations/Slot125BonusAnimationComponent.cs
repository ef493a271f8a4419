/*
 * Builds the reel-stop animation used in bonus play across several reel engines, with landing
 * animators attached. It first passes the Stop state to the shared landing animators. It then asks
 * MultiEngineUtils for an all-engines anticipation action in series form, supplying a factory that
 * builds one stop action per engine index. Each stop action gets that engine's reels, sub-view
 * reels, spin config chosen from the current slot state, anticipation config, regular sound model
 * and anticipator.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot125.Animations
{
    internal class Slot125BonusAnimationComponent: MultiEngineScaleBonusAnimationComponent
    {
        /// <summary>
        /// Holds the same list reference the constructor received, so every per-engine stop action
        /// shares one set of animators.
        /// </summary>
        private readonly IList<ILandingAnimator> _landingAnimators;
        
        public Slot125BonusAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // Runs before any stop action is built, so the animators are already in the Stop state
            // when the actions receive them.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
                // The factory is called with an engine index i, and every per-engine collection
                // below is read at that same i, so all of them must be ordered alike and be long
                // enough.
                return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines,
                                                                                 _gameConfigs,
                                                                                 i =>
                                                                                     new SequentialAnticipatedSlotStopActionWithLandingAnimation(i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true));
        }
    }
}
