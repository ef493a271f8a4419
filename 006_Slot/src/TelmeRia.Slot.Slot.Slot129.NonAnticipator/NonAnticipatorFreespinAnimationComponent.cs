/*
 * Free-spin animation component that replaces the start and stop steps with the non-anticipator
 * actions. The start step uses the free-spin sound model's start sound and the given spin config.
 * The stop step first passes GameStateMachine.Stop and the landing animators to
 * BaseLandingAnimator.ProcessResponse. It then builds the stop action from the response's view
 * reels, using the spin config and sound model it receives rather than the regular ones.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Slot.Slot.Slot129.NonAnticipator
{
    class NonAnticipatorFreespinAnimationComponent : FreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public NonAnticipatorFreespinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
        {
            return new NonAnticipatorStartSpinAction(MachineEnvironment.ReelEngine, MachineEnvironment.LineRenderObject, MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(), spinConfig);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(Core.ReelNetAPI.SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            // Processed with the Stop state before the stop action is created; the regular and
            // scatter variants use the same order.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return new NonAnticipatorSlotStopAction(MachineEnvironment.ReelEngine, response.ViewReels, spinConfig, soundModel, _landingAnimators);
        }
    }
}
