using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot249
{
    /// <summary>
    /// The stop of a scatter spin of slot 249: the reels stop one after another with their anticipation, the landing
    /// animators (the golden apple and the scale icons of the module) showing the icons as they land, as slot 125's
    /// scatter stop does.
    /// </summary>
    internal class Slot249ScatterAnimationComponent : MultiEngineScaleScatterAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot249ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines,
                _gameConfigs,
                i => new SequentialAnticipatedSlotStopActionWithLandingAnimation(i,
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
