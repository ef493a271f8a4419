/*
 * Supplies the reel-stop step for the scatter animation. It prepares the landing animators for the
 * stop state, then returns a sequential anticipated stop action. That action uses the regular spin
 * config, the regular sound model and the first anticipator activator, and plays landing
 * animations on the same animators.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot221
{
    internal class Slot221ScatterAnimationComponent : ScatterAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot221ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Processing the stop state here, ahead of the action, readies the animators before
            // any reel lands.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                0,
                MachineEnvironment.ReelEngine,
                response.ViewReels,
                GetRegularSpinConfig(),
                MachineEnvironment.GameConfig.AnticipationConfig,
                GetRegularSoundModel(),
                MachineEnvironment.AnticipatorActivator.FirstOrDefault(),
                _landingAnimators
            );
        }
    }
}
