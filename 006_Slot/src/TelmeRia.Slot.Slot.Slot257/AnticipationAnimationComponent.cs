/*
 * Bonus and regular spin animation components for Slot257 that reuse the Slot231 behaviour but
 * build their own reel stop action. Both first pass the Stop state and the landing animators to
 * BaseLandingAnimator.ProcessResponse. They then build one series action across all reel engines.
 * For each engine i, that series uses a sequential anticipated stop with landing animation, given
 * the engine's reels, spin config, anticipation config and anticipator activator. The two
 * components differ only in which landing-animator list and which anticipation sound they pass.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot231.ReelAnimationComponents;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot257
{
    internal class Slot257BonusAnimationComponent : Slot231BonusAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot257BonusAnimationComponent(IList<ILandingAnimator> landingAnimators) :
            base(landingAnimators)
        {
            // Kept in its own field and passed below, whereas the regular component uses the
            // inherited LandingAnimators instead.
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // Runs while the stop action is being built, not when the reels land.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // Index i addresses _reelEngines, SubViewReels, _gameConfigs and AnticipatorActivator
            // together, so all of them must cover the same engines.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new SequentialAnticipatedSlotStopActionWithLandingAnimation(i, _reelEngines[i], _responseHolder.SubViewReels[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators, true, GetAnticipatorSound()));
        }
    }
    internal class Slot257RegularSpinAnimationComponent : Slot231RegularSpinAnimationComponent
    {
        public Slot257RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators):
            base(landingAnimators)
        {
        }
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, LandingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new SequentialAnticipatedSlotStopActionWithLandingAnimation(i, _reelEngines[i], _responseHolder.SubViewReels[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    LandingAnimators, true, AnticipationSound));
        }
    }
}
