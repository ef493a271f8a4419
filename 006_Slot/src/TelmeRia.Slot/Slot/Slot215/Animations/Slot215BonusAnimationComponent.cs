/*
 * Stops the bonus spin's reels with slot 196's stop action, giving each engine's stop the same
 * list of landing animators passed in at construction.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot196.Animations;

namespace TelmeRia.Slot.Slot.Slot215.Animations
{
    /// <summary>
    /// The bonus spin of slot 215: the reels stop like slot 196's (anticipation, and the landing of the landing
    /// animators' icons), then each engine shows its bonus lines.
    /// </summary>
    internal class Slot215BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot215BonusAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // The landing animators are prepared from the response against the Stop state before
            // the stop actions that use them are built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // The engines stop in series with anticipation. Engine i gets its own reel engine, sub
            // view reels, spin and anticipation configs, and anticipator, while every engine
            // shares the regular sound model and the landing animators.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new Slot196SlotStopAction(
                    i,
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
