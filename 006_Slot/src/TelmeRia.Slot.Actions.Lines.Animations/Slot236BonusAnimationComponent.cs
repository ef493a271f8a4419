/*
 * Builds the stop action for a bonus spin. It uses the anticipated, landing-animated sequential
 * stop, fed with this component's landing animators and the spin response's view reels.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Lines.Animations;

internal class Slot236BonusAnimationComponent : BonusAnimationComponent
{
    private readonly IList<ILandingAnimator> _landingAnimators;

    public Slot236BonusAnimationComponent(IList<ILandingAnimator> landingAnimators)
    {
        _landingAnimators = landingAnimators;
    }

    protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
    {
        // The landing animators process the Stop state before they are passed into the stop
        // action.
        BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

        // Uses engine index 0 and the first anticipator activator (null if there is none). The
        // final false is the isUseAnticipation argument.
        return new SequentialAnticipatedSlotStopActionWithLandingAnimation(
            0, 
            ((GameEnvironment)MachineEnvironment).ReelEngine,
            response.ViewReels,
            GetRegularSpinConfig(), 
            MachineEnvironment.GameConfig.AnticipationConfig, 
            GetRegularSoundModel(),
            ((GameEnvironment)MachineEnvironment).AnticipatorActivator?.FirstOrDefault(),
            _landingAnimators,
            false);
    }
}
