/*
 * Regular-spin animation component that uses the non-anticipator start and stop actions. Both
 * steps take the regular spin config and sound model, so the start sound that starts looping here
 * is the same sound the stop action later fades. Before the stop action is built, the landing
 * animators are processed with GameStateMachine.Stop.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Actions.Lines.Animations;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot129.NonAnticipator
{
    class NonAnticipatorRegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public NonAnticipatorRegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            return new NonAnticipatorStartSpinAction(MachineEnvironment.ReelEngine, MachineEnvironment.LineRenderObject, GetRegularSoundModel().GetStartSpinSound(), GetRegularSpinConfig());
        }

        protected override AbstractIntervalAction CreateSlotStopAction(Core.ReelNetAPI.SpinResponse r)
        {
            // The landing animators are processed with the Stop state first; the stop action then
            // adds their per-reel delays to each reel's stop time.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return new NonAnticipatorSlotStopAction(MachineEnvironment.ReelEngine, r.ViewReels, GetRegularSpinConfig(), GetRegularSoundModel(), _landingAnimators);
        }
    }
}
