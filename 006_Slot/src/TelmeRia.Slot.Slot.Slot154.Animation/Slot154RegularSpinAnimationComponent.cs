/*
 * A regular-spin animation that stops the reels through the landing-aware stop action. Before the
 * action is built, BaseLandingAnimator.ProcessResponse receives the Stop state and the same
 * landing animator list that the action gets.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot144;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot154.Animation
{
    internal class Slot154RegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot154RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // The action gets the first anticipator activator, or null if there is none, and 1 as
            // the maximum win icons per reel.
            return new Slot144SlotStopActionWithLanding(
                MachineEnvironment.ReelEngine,
                response.ViewReels,
                GetRegularSpinConfig(),
                MachineEnvironment.GameConfig.AnticipationConfig,
                GetRegularSoundModel(),
                MachineEnvironment.AnticipatorActivator.FirstOrDefault(),
                _landingAnimators,
                1);
        }
    }
}
