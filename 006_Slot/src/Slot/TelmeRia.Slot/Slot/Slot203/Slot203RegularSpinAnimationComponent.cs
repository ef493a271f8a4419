using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot203
{
    /// <summary>The regular spins of slot 203 (its wins shown by scaling the icons, as the module's bonus animation): the landing animators hear each stop's response.</summary>
    internal class Slot203RegularSpinAnimationComponent : MultiEngineScaleRegularSpinAnimationComponent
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
