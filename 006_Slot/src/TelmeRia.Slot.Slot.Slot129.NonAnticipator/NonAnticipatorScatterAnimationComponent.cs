/*
 * Scatter animation component that overrides only the stop step. It processes the landing
 * animators with GameStateMachine.Stop, then stops the reels on the response's view reels using
 * the regular spin config and sound model, with no anticipation effects.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Slot.Slot.Slot129.NonAnticipator
{
    class NonAnticipatorScatterAnimationComponent : ScatterAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public NonAnticipatorScatterAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return new NonAnticipatorSlotStopAction(MachineEnvironment.ReelEngine, response.ViewReels, GetRegularSpinConfig(), GetRegularSoundModel(), _landingAnimators);
        }
    }
}
