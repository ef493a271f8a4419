using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot203
{
    /// <summary>The regular spins of slot 203: the landing animators hear each stop's response.</summary>
    internal class Slot203RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot203RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return base.CreateSlotStopAction(response);
        }
    }
}
