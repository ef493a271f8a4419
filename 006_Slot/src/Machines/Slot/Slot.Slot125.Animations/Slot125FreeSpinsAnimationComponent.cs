/*
 * Builds the reel-stop animation for free spins across several reel engines, with landing
 * animators attached. Unlike the bonus and scatter variants, it uses the parallel all-engines
 * helper. It reads each engine's FreeSpinConfig directly instead of picking a config from slot
 * state, and it uses the sound model passed in by the caller. Before building the actions, it
 * moves the shared landing animators to the Stop state, then supplies a per-index factory for the
 * stop actions.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot125.Animations
{
    internal class Slot125FreeSpinsAnimationComponent : MultiEngineScaleFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        
        public Slot125FreeSpinsAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }
        
        /// <summary>
        /// The spinConfig argument is not read here, because each engine's own FreeSpinConfig is
        /// used instead.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response,
                                                                       ISpinConfig spinConfig,
                                                                       IReelSoundModel soundModel)
        {
            // Puts the shared animators into the Stop state before the per-engine actions receive
            // the list.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            // The factory's index i selects the matching engine, sub-view reels, config and
            // anticipator, so these collections must line up by index. The last argument is false
            // here, while the bonus, scatter and regular variants pass true.
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines,
                                                                               _gameConfigs,
                                                                               i =>
                                                                                   new SequentialAnticipatedSlotStopActionWithLandingAnimation(i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    _gameConfigs[i].AnticipationConfig,
                    soundModel,
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    false));
        }
    }
}
