/*
 * Overrides how the reels stop in the scaled multi-engine free-spin animation so that each engine
 * stops with anticipation and landing animations. The landing animators given to the constructor
 * first receive the stop state. They are then shared by every per-engine stop action, and those
 * actions run in parallel.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Slot.Slot211.Animations;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot236.Animations;

namespace TelmeRia.Slot.Slot.Slot237.Animations
{
    class Slot237FreeSpinsAnimationComponent : MultiEngineScaleFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot237FreeSpinsAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, TelmeRia.Core.Sounds.IReelSoundModel soundModel)
        {
            // Hands the stop state to the landing animators before any per-engine stop action that
            // uses them is created.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // The factory gets each engine index i and takes the matching engine, sub-view reels,
            // free-spin and anticipation configs and anticipator, so every one of these lists must
            // have an entry at i.
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs,
                i => new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                    i,
                    _reelEngines[i], 
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    _gameConfigs[i].AnticipationConfig,
                    soundModel,
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators));
        }
        //CreateSlotStopAction()
    }
}
